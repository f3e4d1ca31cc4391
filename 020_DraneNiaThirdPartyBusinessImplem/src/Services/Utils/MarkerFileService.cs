/*
 * Creates an empty MarkerFile.txt inside an existing folder, using the injected directory service
 * for the check and the file service for the write.
 */
using System.IO;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal class MarkerFileService: IMarkerFileService
    {
        private IFileService fileService;
        private IDirectoryService directoryService;

        public MarkerFileService(IFileService fileService, IDirectoryService directoryService)
        {
            this.fileService = fileService;
            this.directoryService = directoryService;
        }

        public void CreateMarkerFile(string folderPath)
        {
            // The folder is not created here; a missing folder raises DirectoryNotFoundException,
            // and nothing is written.
            if (!directoryService.Exists(folderPath))
            {
                throw new DirectoryNotFoundException($"Cannot create marker file in non-existing directory '{folderPath}'");
            }
            string markerFileFullPath = MarkerFilePath(folderPath);
            fileService.WriteAllText(markerFileFullPath, "");
        }

        private string MarkerFilePath(string folderPath)
        {
            // For folder C:\data this gives C:\data\MarkerFile.txt.
            return Path.Combine(folderPath, "MarkerFile.txt");
        }
    }
}
