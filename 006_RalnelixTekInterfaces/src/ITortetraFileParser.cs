using System;
using Ralnelix.Structural.Analysis.ModelData;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// Type of the Material in the Tortetra file.
    /// </summary>
    public enum MaterialType
    {
        /// <summary>
        /// Members take implicit values from their order, Steel being 0, so inserting or reordering
        /// members changes the number behind each existing name wherever values are stored or cast.
        /// </summary>
        Steel,
        Concrete,
        Timber,
        /// <summary>
        /// Unknown is 3 and General is 4; both are separate categories and neither is the default
        /// value.
        /// </summary>
        Unknown,
        General
    }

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
