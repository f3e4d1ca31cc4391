/*
 * Contract that creates a marker file in the given folder.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal interface IMarkerFileService
    {
        void CreateMarkerFile(string folderPath);
    }
}
