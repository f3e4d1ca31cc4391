namespace Ralnelix.Tek.Interfaces.DataStructures
{
    /// <summary>
    /// An object of the CAD host (analysis model, catalogue item...) with its name.
    /// </summary>
    public class TeklaEntity
    {
        public string Name { get; set; }
        public object TeklaItem { get; set; }
    }
}
