using System.IO;
using XEP_AlrilixModelData.EmdFiles.Interface;

namespace XEP_AlrilixModelData.General.Impl
{
    internal static class XEP_FileManipulator
    {
        /// <summary>
        /// Writes the file into the directory (created when missing), replacing an older file.
        /// </summary>
        public static void SaveFile(string dirPath, string fileName, IXEP_BaseEmdFile emdFile)
        {
            Directory.CreateDirectory(dirPath);
            using (var stream = new FileStream(Path.Combine(dirPath, fileName), FileMode.Create, FileAccess.Write))
            {
                emdFile.Save(stream);
            }
        }
    }
}
