using System.IO;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    /// <summary>
    /// Reads and writes JSON files in the SDK's JSON form; writing creates the file's folder.
    /// </summary>
    public sealed class JsonService : IJsonService
    {
        public T ReadJson<T>(string fullPath)
        {
            return ApiJson.Deserialize<T>(File.ReadAllText(fullPath));
        }

        public void WriteJson(string fullPath, object data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fullPath)));
            File.WriteAllText(fullPath, ApiJson.Serialize(data, data?.GetType() ?? typeof(object)));
        }
    }
}
