using System;

namespace DataModelDataAccess.Attributes
{
    /// <summary>
    /// The SenClassAttribute updates the SenObject in the SenModel with the corresponding ClassId of the Tortetra File and the corresponding JsonClassId of the DTO
    /// with the tortetra class id given in the constructor
    /// </summary>
    public class SenClassAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SenClassAttribute"/> class.
        /// A <see cref="SenClassAttribute"/> basically saves the tortetraClassId attribute
        /// </summary>
        /// <param name="tortetraClassId">The TortetraClassId</param>
        public SenClassAttribute(string tortetraClassId)
        {
            TortetraClassId = tortetraClassId;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SenClassAttribute"/> class.
        /// A <see cref="SenClassAttribute"/> basically saves the tortetraClassId and tortetraClassIdJson attributes
        /// </summary>
        /// <param name="tortetraClassId">The TortetraClassId</param>
        /// <param name="tortetraClassIdJson">The TortetraClassIdJson</param>
        public SenClassAttribute(string tortetraClassId, string tortetraClassIdJson)
        {
            // The JSON id stays null when the one-argument constructor is used.
            TortetraClassId = tortetraClassId;
            TortetraClassIdJson = tortetraClassIdJson;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// returns the sciaclassname to store in the senmodel for building of the model
        /// </summary>
        public string TortetraClassId { get; }
        /// <summary>
        /// returns the sciaclassname to store in the senmodel for building of the model
        /// </summary>
        public string TortetraClassIdJson { get; }

        #endregion Properties
    }
}
