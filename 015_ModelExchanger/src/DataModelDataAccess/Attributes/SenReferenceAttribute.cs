using System;

namespace DataModelDataAccess.Attributes
{
    /// <summary>
    /// The SenReferenceAttribute updates the tortetra file with the specific patterns 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class SenReferenceAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SenReferenceAttribute"/> class.
        /// A <see cref="SenReferenceAttribute"/> basically saves the property id attribute
        /// </summary>
        /// <param name="propId">The property id</param>
        public SenReferenceAttribute(string propId)
        {
            SenPropertyId = propId;
        }

        /// <summary>
        /// Creates a new instance of <see cref="SenReferenceAttribute"/>
        /// </summary>
        public SenReferenceAttribute()
        {
            // Without an argument, the id is the empty string rather than null.
            SenPropertyId = "";
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// returns the tortetra property name to store in the senmodel for building of the model
        /// </summary>
        public string SenPropertyId { get; }

        #endregion Properties
    }
}
