/*
 * Plain holder for Rx, Ry and Rz values and an IsValid flag; nothing is computed here.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    public class LoadAngleImport
    {
        public double Rx { get; set; }

        public double Ry { get; set; }

        public double Rz { get; set; }

        public bool IsValid { get; set; }
    }
}
