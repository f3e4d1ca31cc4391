/*
 * Thin wrappers that pass existence checks and whole-file writes straight to System.IO, so callers
 * can substitute them through the interfaces.
 */
using System.IO;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    public sealed class FileService : IFileService
    {
        public bool Exists(string fullPath) => File.Exists(fullPath);

        public void WriteAllText(string fullPath, string content) => File.WriteAllText(fullPath, content);
    }

    public sealed class DirectoryService : IDirectoryService
    {
        public bool Exists(string fullPath) => Directory.Exists(fullPath);
    }
}
