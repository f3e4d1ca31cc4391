namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// Writes one message file whole into a folder.
    /// </summary>
    public interface IApiFileWriter
    {
        /// <summary>Returns the full path of the written file.</summary>
        string Write(string tempFolder, string writeFolder, string filePrefix, string content);
    }
}
