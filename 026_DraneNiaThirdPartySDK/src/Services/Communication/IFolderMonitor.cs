using System;

namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// Watches one folder for message files of one prefix and hands each file's content on once.
    /// </summary>
    public interface IFolderMonitor
    {
        void Start(string folder, string filePrefix, Action<string> onFileContent);

        void Stop();
    }
}
