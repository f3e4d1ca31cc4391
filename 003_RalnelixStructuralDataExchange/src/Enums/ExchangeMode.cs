using System.ComponentModel;
using System.Xml.Serialization;

namespace Ralnelix.Structural.DataExchange.Enums
{
    public enum ExchangeMode
    {
        /// <summary>
        /// The Description text is the label shown to users, not the member name.
        /// </summary>
        [Description("Direct Exchange")]
        Direct_Exchange,

        [Description("File Exchange")]
        File_Exchange,

        // The CAD link's names (aliases; XmlIgnore keeps the stored name).
        [XmlIgnore] DirectExchange = Direct_Exchange,
        [XmlIgnore] TortetraEngineerAPI = Direct_Exchange,
        [XmlIgnore] FileExchange = File_Exchange
    }
}
