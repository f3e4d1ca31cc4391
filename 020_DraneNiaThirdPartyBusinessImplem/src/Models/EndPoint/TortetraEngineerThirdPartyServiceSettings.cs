namespace DraneNia.ThirdParty.Business.Implementation.Models.EndPoint
{
    /// <summary>
    /// Settings for the endpoint process. Both constructors are internal, so instances come only
    /// from inside this assembly.
    /// </summary>
    public sealed class TortetraEngineerThirdPartyServiceSettings
    {
        /// <summary>
        /// Creates a new instance of the <see cref="TortetraEngineerThirdPartyServiceSettings"/> class.
        /// </summary>
        /// <param name="tempFolderFullPath">Full path of the temporary folder.</param>
        /// <param name="thirdPartyConnectorDllFullPath">Full path of this assembly</param>
        [System.Obsolete("Please use ctor(string, string), as we no longer want to support with or without window (which was only for testing purposes)")]
        internal TortetraEngineerThirdPartyServiceSettings(string tempFolderFullPath, string thirdPartyConnectorDllFullPath, bool isCreateNoWindow)
        {
            TempFolderFullPath = tempFolderFullPath;
            ThirdPartyConnectorDllFullPath = thirdPartyConnectorDllFullPath;
            IsCreateNoWindow = isCreateNoWindow;
        }

        /// <summary>
        /// Always sets IsCreateNoWindow to true, so the endpoint process gets no window when
        /// created through this overload.
        /// </summary>
        internal TortetraEngineerThirdPartyServiceSettings(string tempFolderPath, string thirdPartyLibrariesPath)
        {
            TempFolderFullPath = tempFolderPath;
            ThirdPartyConnectorDllFullPath = thirdPartyLibrariesPath;
            IsCreateNoWindow = true;
        }

        /// <summary>
        /// Gets the full path of the temporary folder.
        /// </summary>
        public string TempFolderFullPath { get; }

        /// <summary>
        /// Gets the full path of this assembly.
        /// </summary>
        public string ThirdPartyConnectorDllFullPath { get; }

        /// <summary>
        /// Gets a value indicating whether the EndPoint process be started with our without a window.
        /// </summary>
        /// <remarks>Only exists for test purposes, so we can more easily debug the EndPoint process</remarks>
        [System.Obsolete("Will be removed soon, only exists for test purposes")]
        public bool IsCreateNoWindow { get; }
    }
}
