using System;

namespace DataModelDataAccess.Attributes
{
    /// <summary>
    /// attribute to identify geometrical references to objects
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class SenGeomReferenceOptionalAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SenGeomReferenceOptionalAttribute"/> class.
        /// </summary>
        /// <remarks>Indicates that the geom reference is optional and if not found is not an error.</remarks>
        public SenGeomReferenceOptionalAttribute()
        {
        }
        #endregion Constructors
    }
}
