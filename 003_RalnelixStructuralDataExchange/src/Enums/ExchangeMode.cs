using System.ComponentModel;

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
        File_Exchange
    }
}
