namespace Ralnelix.Structural.DataExchange.Interfaces
{
    /// <summary>
    /// Version of the analysis program that the file is written for, e.g. "21.1.0.64".
    /// </summary>
    public class ProductVersion
    {
        public string Version { get; set; }
    }
}
