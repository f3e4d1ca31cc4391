using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Property
{
    /// <summary>
    /// Content of the unsupported-attributes side file.
    /// </summary>
    public sealed class UnsupportedPropertyModelJson
    {
        public List<UnsupportedPropertyItemJson> Properties { get; set; } = new List<UnsupportedPropertyItemJson>();
    }
}
