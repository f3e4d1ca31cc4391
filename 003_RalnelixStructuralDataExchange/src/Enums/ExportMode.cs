using System.ComponentModel;
using System.Xml.Serialization;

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
        Selected_Items,

        /// <summary>
        /// Only updates an analysis project: hinges keep their backup numbering.
        /// </summary>
        [Description("Update Model")]
        UpdateModel,

        // The CAD link's names (aliases; XmlIgnore keeps the stored name).
        [XmlIgnore] All = Full_Model,
        [XmlIgnore] Selected = Selected_Items,
        [XmlIgnore] SelectedAndMembers = Selected_Items,
        [XmlIgnore] AllSelectedItems = Selected_Items
    }
}
