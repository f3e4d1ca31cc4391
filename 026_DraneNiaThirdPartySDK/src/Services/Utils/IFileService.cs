/*
 * Abstractions over file and folder existence checks and whole-text writes, so callers can replace
 * them.
 */
namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    public interface IFileService
    {
        bool Exists(string fullPath);

        void WriteAllText(string fullPath, string content);
    }

    public interface IDirectoryService
    {
        bool Exists(string fullPath);
    }
}
