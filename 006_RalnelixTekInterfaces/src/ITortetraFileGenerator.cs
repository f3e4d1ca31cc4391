using System.Linq;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Tek.Interfaces
{
    /// The interface for the class that regenerates the model as .Septu format from the structural analysis model.
    public interface ITortetraFileGenerator
    {
        /// <summary>
        /// To generate the .septu file from the structural analysis model.
        /// This feature support the following structural elements.
        /// 1) Structural Node
        /// 2) Beams.
        /// </summary>
        /// <param name="file">The .septu file</param>
        void GenerateFile(Project project, string file);
    }
}
