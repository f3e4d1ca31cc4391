/*
 * Pairs a load case, by name and id, with a coefficient.
 */
namespace Ralnelix.Structural.ModelData
{
    public class CombinationData
    {
        public string LoadCaseName { get; set; }
        public double Coefficient { get; set; }
        public int LoadCaseId { get; set; }
    }
}
