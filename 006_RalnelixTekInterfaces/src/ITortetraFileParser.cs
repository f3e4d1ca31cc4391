using System;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// The interface for the class that reads Tortetra files.
    /// </summary>
    public interface ITortetraFileParser
    {
        /// <summary>
        /// To get the project national code. Like ASCE, AASHTO...
        /// </summary>
        /// <param name="file">The name and path of the septu file</param>
        /// <param name="nationalCodeString">The string of the national code.</param>
        /// <returns>The National code of the current project. Give NULL if Tortetra earlier version do not have this information.</returns>
        NationalCode? GetProjectNationalCode(string file, out string nationalCodeString);

        /// <summary>
        /// To get the project information only.
        /// </summary>
        Project GetProjectInfo(string file);
        /// <summary>
        /// To get the project in output spteo file.
        /// </summary>
        /// <param name="file">Spteo file</param>
        Project GetProject(string file);
        /// <summary>
        /// To get the project in output spteo file without auto-mapping of X, Y, Z direction of stru analysis model
        /// </summary>
        /// <param name="file">Spteo file</param>
        Project GetProjectWithoutMapping(string file);
    }
}
