using System;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;

namespace DataModelDataAccess.Attributes
{
    /// <summary>
    /// The SenPropertyAttribute updates the Properties in the SenObject in the SenModel with the corresponding tortetra Id.
    /// if a PropertyId is not set the attribute is not taken into account.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class SenPropertyAttribute : Attribute
    {
        #region properties

        /// <summary>
        /// gets the information if this properties should be written to tortetra
        /// </summary>
        public bool WriteToTortetra { get; } = true;

        #endregion properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SenPropertyAttribute"/> class.
        /// A <see cref="SenPropertyAttribute"/> basically saves the tortetraPropertyId attribute
        /// and if a property is required for the conversion based on the <see cref="SenPropertyPriority"/>.
        /// If the property is not required wrong or null values do not result in a errors in the conversion process
        /// </summary>
        /// <param name="tortetraPropertyId">The tortetraPropertyId</param>
        public SenPropertyAttribute(string tortetraPropertyId)
        {
            // Priority is left at its enum default unless the two-argument priority constructor is
            // used.
            TortetraPropertyId = tortetraPropertyId;
        }

        /// <param name="tortetraPropertyId">The tortetraPropertyId</param>
        /// <param name="priority">the priority of the Property</param>
        public SenPropertyAttribute(string tortetraPropertyId, SenPropertyPriority priority) : this(tortetraPropertyId) { Priority = priority; }
        /// <param name="tortetraPropertyId">The tortetraPropertyId</param>
        /// <param name="writeToTortetra">the information if the property should be written to tortetra</param>
        public SenPropertyAttribute(string tortetraPropertyId, bool writeToTortetra) : this(tortetraPropertyId) 
        {
            // Only this constructor can turn writing off; both other constructors keep the default
            // of true.
            this.WriteToTortetra = writeToTortetra;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// returns the tortetra property name to store in the senmodel for building of the model
        /// </summary>
        public string TortetraPropertyId { get; }

        /// <summary>
        /// gets the priority of the Property
        /// </summary>
        public SenPropertyPriority Priority { get; }
        #endregion Properties
    }
}
