/*
 * Pairs a path with a file name and holds no logic.
 */
namespace Ralnelix.Tek.Mapper.Model
{
    public class FileSource
    {
        public string Path { get; set; }
        public string FileName { get; set; }
    }
}
