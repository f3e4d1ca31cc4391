using System.IO;
using CSInfrastructure.CodeContracts;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal sealed class EndPointPathMaker : PathMakerBase, IEndPointPathMaker
    {
        private readonly IThirdPartyConstants constants;
        private readonly IProcessService processService;

        public EndPointPathMaker(IThirdPartyConstants constants, IProcessService processService)
        {
            this.constants = constants;
            this.processService = processService;
        }

        /// <summary>
        /// The connector settings file sits directly in the temp folder of the given settings.
        /// </summary>
        public string DeterminePathForConnectorSettings(ApiCommunicatorSettings input)
        {
            return Path.Combine(input.TempFolder, constants.ThirdPartyConnectorInputFileName);
        }

        public string CreateRootWorkingDirectoryForThirdPartyApplication(DirectoryInfo sessionDirectory, string thirdPartyName)
        {
            // The session directory must already exist; the per-application folder under it is
            // created when missing and reused otherwise.
            Guard.IsExistingDirectory(sessionDirectory.FullName, $"Input: {sessionDirectory.FullName}, has to be existing directory !");
            Guard.IsNotNullOrWhiteSpace(thirdPartyName, $"thirdPartyName: {thirdPartyName}, has to be valid !");

            var rootWorkingDirectoryForThirdPartyApplication = Path.Combine(sessionDirectory.FullName, thirdPartyName);

            CreateNotExistingFolder(rootWorkingDirectoryForThirdPartyApplication);

            return rootWorkingDirectoryForThirdPartyApplication;
        }

        /// <summary>
        /// Creates the session directory associated with a unique 3rd party process.
        /// </summary>
        /// <param name="tempFullPath">Temporary directory path.</param>
        /// <param name="uniqueId">Unique id of the 3rd party process.</param>
        /// <returns>Full path to the session directory.</returns>
        public DirectoryInfo CreateSessionDirectory(string tempFullPath, string uniqueId)
        {
            Guard.IsExistingDirectory(tempFullPath, $"Input: {tempFullPath}, has to be existing directory !");
            Guard.IsNotNullOrWhiteSpace(uniqueId, $"uniqueId: {uniqueId}, has to be valid !");
            // Example: temp "C:\T" and id "42" give "C:\T\ThirdPartyLink\42"; DirectoryInfo.Create
            // also creates missing parent folders and does nothing when the folder exists.
            var sessionDirectory = Path.Combine(tempFullPath, constants.RootThirdPartyFolderName, uniqueId);
            var info = new DirectoryInfo(sessionDirectory);
            info.Create();
            return info;
        }

        public ApiCommunicatorSettings CreateApiCommunicatorSettings(DirectoryInfo sessionDirectory)
        {
            // Only builds paths; the Read, Write and Temp folders are not created here.
            Guard.IsExistingDirectory(sessionDirectory.FullName, $"Input: {sessionDirectory.FullName}, has to be existing directory !");
            // Read, Write and Temp are direct subfolders of the session directory, and the current
            // process id is stored with them.
            return new ApiCommunicatorSettings(GetReadFolderFullPath(sessionDirectory),
                GetWriteFolderFullPath(sessionDirectory),
                GetTempFolderFullPath(sessionDirectory),
                processService.GetCurrentProcessId());
        }

        /// <summary>
        /// Returns full read folder path belonging to the given session directory.
        /// </summary>
        /// <param name="sessionDirectory">The session directory.</param>
        /// <returns>Full read directory path.</returns>
        private string GetReadFolderFullPath(DirectoryInfo sessionDirectory)
        {
            return Path.Combine(GetWorkingDir(sessionDirectory), constants.ReadFolderName);
        }

        /// <summary>
        /// Returns full write folder path belonging to the given session directory.
        /// </summary>
        /// <param name="sessionDirectory">The session directory.</param>
        /// <returns>Full write directory path.</returns>
        private string GetWriteFolderFullPath(DirectoryInfo sessionDirectory)
        {
            return Path.Combine(GetWorkingDir(sessionDirectory), constants.WriteFolderName);
        }

        /// <summary>
        /// Returns full temp folder path belonging to the given session directory.
        /// </summary>
        /// <param name="sessionDirectory">The session directory.</param>
        /// <returns>Full temp directory path.</returns>
        private string GetTempFolderFullPath(DirectoryInfo sessionDirectory)
        {
            return Path.Combine(GetWorkingDir(sessionDirectory), constants.TempFolderName);
        }

        /// <summary>
        /// Gets the working directory.
        /// </summary>
        private string GetWorkingDir(DirectoryInfo sessionDirectory)
        {
            return sessionDirectory.FullName;
        }
    }
}
