namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// To generate a Tortetra Project
    /// </summary>
    public interface ITortetraEngineer
    {
        /// <summary>
        /// Opens t2s file and exports Tortetra project with name &lt;t2sFile&gt;_&lt;ProjectNo&gt;_&lt;ProjectName&gt;
        /// </summary>
        /// <param name="t2sFile">Input t2s file</param>
        /// <param name="tortetraProjectPath">Output Tortetra project path</param>
        void OpenExchangeFile(string t2sFile, string tortetraProjectPath);
        /// <summary>
        /// Opens Tortetra project and exports SPTE format file with name &lt;TortetraProjectFolder&gt;_&lt;ProjectNo&gt;_&lt;ProjectName&gt;
        /// </summary>
        /// <param name="outputFile">Export of .spteo</param>
        void GetSeptModel(string outputFile);

        /// <summary>
        /// To check if project file is already generated.
        /// </summary>
        bool IsProjectFileExist(string outputFile);

        /// <summary>
        /// To delete the project file in the location
        /// </summary>
        bool DelteExistingTortetraProject(string outputFile);
    }
}
