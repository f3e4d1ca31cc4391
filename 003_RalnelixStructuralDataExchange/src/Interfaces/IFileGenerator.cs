using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.Interfaces
{
    /// <summary>
    /// Most probably import of export using xml file-based communication
    /// </summary>
    public interface IFileGenerator
    {
        /// <summary>
        /// Writes the whole project to the given file path.
        /// </summary>
        void GenerateFile(Project project, string file);
    }
}
