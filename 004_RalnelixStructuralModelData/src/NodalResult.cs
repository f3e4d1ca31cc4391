/*
 * Holds six result values for one load case. LoadCaseName starts as an empty string, not null,
 * unless the named constructor sets it, as SupportNodalResult.GetNodalResult does.
 */
namespace Ralnelix.Structural.ModelData
{
    public class NodalResult
    {
        public string LoadCaseName { get; set; } = string.Empty;

        public NodalResult()
        {
        }

        public NodalResult(string loadCaseName)
        {
            LoadCaseName = loadCaseName;
        }

        public double Rx { get; set; }

        public double Ry { get; set; }

        public double Rz { get; set; }

        public double Mx { get; set; }

        public double My { get; set; }

        public double Mz { get; set; }
    }
}
