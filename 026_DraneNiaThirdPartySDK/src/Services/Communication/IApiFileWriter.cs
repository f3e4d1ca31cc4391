namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// Writes one message file whole into a folder.
    /// </summary>
    public interface IApiFileWriter
    {
        void Write(string tempFolder, string writeFolder, string filePrefix, string content);
    }
}
