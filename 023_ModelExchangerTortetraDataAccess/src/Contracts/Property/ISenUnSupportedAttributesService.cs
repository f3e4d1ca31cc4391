using System.IO;
using DataModelDataAccess;

namespace ModelExchanger.Tortetra.DataAccess.Contracts.Property
{
    /// <summary>
    /// The unsupported-attributes side file: Write saves the model's unsupported properties, Read
    /// restores them into a model.
    /// </summary>
    public interface ISenUnSupportedAttributesService
    {
        void ReadNotSupportedJson(string fileFullPath, SenModel model);

        void ReadNotSupportedJson(Stream stream, SenModel model);

        void WriteNotSupportedJson(string fileFullPath, SenModel model);

        void WriteNotSupportedJson(Stream stream, SenModel model);
    }
}
