using System.ComponentModel;

namespace Ralnelix.Structural.DataExchange.Enums
{
    public enum ExportMode
    {
        /// <summary>
        /// The Description text is the label shown to users.
        /// </summary>
        [Description("Full Model")]
        Full_Model,

        [Description("Selected Items")]
        Selected_Items
    }
}
