using System;

namespace DataModelDataAccess.Attributes
{
    /// <summary>
    /// attribute to identify geometrical references to objects
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class SenGeomReferenceAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SenGeomReferenceAttribute"/> class.
        /// </summary>
        public SenGeomReferenceAttribute()
        {
            // Properties are written by default; pass false to leave them to the reading direction
            // only.
            WriteForSenToTortetraDirection = true;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SenGeomReferenceAttribute"/> class.
        /// </summary>
        /// <param name="writeToTortetraFromSen">defines if this property should be used by the sen to tortetra writer</param>
        public SenGeomReferenceAttribute(bool writeToTortetraFromSen)
        {
            WriteForSenToTortetraDirection = writeToTortetraFromSen;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// gets the flag, if this geom reference should be used by the sen to tortetra writers
        /// </summary>
        public bool WriteForSenToTortetraDirection { get; }

        #endregion Properties
    }
}
