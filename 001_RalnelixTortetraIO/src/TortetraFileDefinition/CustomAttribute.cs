using Ralnelix.Structural.Analysis.ModelData;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    /// <summary>
    /// Represents a custom attribute element within TORTETRA XML format.
    /// Custom attributes define arbitrary XML attributes not included in standard TORTETRA schemas.
    /// </summary>
    public class CustomAttribute
    {
        /// <summary>Gets or sets the name of this custom XML attribute.</summary>
        public string AttributeName { get; set; }

        /// <summary>Gets or sets the value assigned to this custom attribute.</summary>
        public string Value { get; set; }

        /// <summary>
        /// Initializes a new instance of CustomAttribute with the specified name and value.
        /// </summary>
        /// <param name="name">The name of the custom attribute.</param>
        /// <param name="value">The value of the custom attribute.</param>
        public CustomAttribute(string name, string value)
        {
            // Both values are stored exactly as given, with no null or empty check, so a null name
            // or value reaches whatever writes the attribute.
            AttributeName = name;
            Value = value;
        }
    }
}
