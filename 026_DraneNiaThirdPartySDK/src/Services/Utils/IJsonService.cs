/*
 * Reads a JSON file into a T, and writes an object as JSON.
 */
namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    public interface IJsonService
    {
        T ReadJson<T>(string fullPath);

        void WriteJson(string fullPath, object data);
    }
}
