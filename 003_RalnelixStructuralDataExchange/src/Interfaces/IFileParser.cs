using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.Interfaces
{
    public interface IFileParser
    {
        /// <summary>
        /// Returns the parsed code and also the raw text read from the file.
        /// </summary>
        NationalCode GetProjectNationalCode(string file, out string nationalCodeString);

        /// <summary>
        /// Reads only the project-level information from the file.
        /// </summary>
        Project GetProjectInfo(string file);

        /// <summary>
        /// Gets the project, including the mappings.
        /// </summary>
        /// <param name="file">The file.</param>
        Project GetProject(string file);

        /// <summary>
        /// Gets the project, without the mapping - proxy objects with only references.
        /// Only Id and Name are filled, no other info.
        /// </summary>
        /// <param name="file">The file.</param>
        Project GetProjectWithoutMapping(string file);
    }
}
