namespace Ralnelix.Structural.DataExchange.Enums
{
    /// <summary>
    /// Enum which defines the format of the exchange file. Every exchange file should have some ProgId value, which defines the format of the file.
    /// </summary>
    public enum ExchangeFileFormat
    {
        /// <summary>
        /// .scs  | ProgId = 'EP_TortetraData' 
        /// </summary>
        Tortetra,

        /// <summary>
        /// .bim  | ProgId = EP_Ralnelix6 
        /// </summary>
        Ralnelix
    }
}
