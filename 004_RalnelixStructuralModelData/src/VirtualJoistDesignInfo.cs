/*
 * Design info for a virtual joist, adding a beam name and a joist designation.
 */
namespace Ralnelix.Structural.ModelData
{
    public class VirtualJoistDesignInfo : DesignInfo
    {
        public string BeamName { get; set; }
        public string JoistDesignation { get; set; }

        /// <summary>
        /// BeamName gets the same name that is passed to the base; JoistDesignation stays null.
        /// </summary>
        public VirtualJoistDesignInfo(int id, string name, string status) : base(id, name, status)
        {
            BeamName = name;
        }

        public VirtualJoistDesignInfo()
        {
        }
    }
}
