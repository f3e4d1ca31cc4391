/*
 * Design information for a virtual joist. The full constructor passes id, name and status to
 * DesignInfo and also copies the name into BeamName.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class VirtualJoistDesignInfo : DesignInfo
    {
        public string BeamName { get; set; }
        public string JoistDesignation { get; set; }
        public VirtualJoistDesignInfo(int id, string name, string status) : base (id, name, status)
        {
            BeamName = name;
        }
        public VirtualJoistDesignInfo() {
        }
    }
}
