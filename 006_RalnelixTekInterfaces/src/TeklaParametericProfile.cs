using System.Collections.Generic;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// A parametric profile of the CAD host's profile catalogue: its name, the analysis shape it
    /// stands for, its parameters (name and default value), the parameter string that follows the
    /// prefix in a profile name (e.g. "h*b") and the path of its image.
    /// </summary>
    public class TeklaParametericProfile
    {
        public string DisplayName { get; set; }
        public ProfileShape ProfileShape { get; set; }
        public List<ModelDataParameter> Parameters { get; set; } = new List<ModelDataParameter>();
        public string ParameterString { get; set; }
        public string ProfilePrefix { get; set; }
        public string ProfileImage { get; set; }
    }
}
