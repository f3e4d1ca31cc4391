/*
 * Holds one attribute's local name and string value, as TableReader.ReadCustomParameters builds
 * them.
 */
namespace Ralnelix.Structural.DataExchange.FileDefinition.Table
{
    public class CustomAttribute
    {
        public string AttributeName { get; set; }

        public string Value { get; set; }

        public CustomAttribute(string name, string value)
        {
            this.AttributeName = name;
            this.Value = value;
        }
    }
}
