namespace Ralnelix.Structural.DataExchange.DataStructures
{
    /// <summary>
    /// One cross-section parameter as written to or read from the exchange file.
    /// </summary>
    public class CrossSectionParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public int ParamId { get; set; }
        public ParamType ValueType { get; set; }
    }
}
