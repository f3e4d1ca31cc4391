using System.IO;

namespace Ralnelix.Tek.Utilities
{
    public static class TdxUtilities
    {
        /// <summary>
        /// Copies the export definitions (*.tdx) of the analysis program installed in basePath
        /// into the link's TDX folder (Locations.GetTdxFolder), where a copy is missing or older.
        /// Nothing happens when basePath is empty or missing.
        /// </summary>
        public static void CopyTdx(string basePath)
        {
            if (string.IsNullOrEmpty(basePath) || !Directory.Exists(basePath))
                return;
            var target = Locations.GetTdxFolder();
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(basePath, "*.tdx"))
            {
                var copy = Path.Combine(target, Path.GetFileName(file));
                if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(file))
                    File.Copy(file, copy, true);
            }
        }
    }
}
