/*
 * Shared helper for the path makers that creates a directory only when it does not already exist.
 */
using System.IO;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal abstract class PathMakerBase
    {
        public void CreateNotExistingFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
