using System.IO;
using ModelExchanger.Tortetra.DataAccess.Models.Property;

namespace ModelExchanger.Tortetra.DataAccess.Contracts.Property
{
    /// <summary>
    /// Reads and writes the unsupported-properties model as JSON.
    /// </summary>
    public interface ISenPropertyJsonService
    {
        UnsupportedPropertyModelJson Read(Stream stream);

        void Write(Stream stream, UnsupportedPropertyModelJson data);
    }
}
