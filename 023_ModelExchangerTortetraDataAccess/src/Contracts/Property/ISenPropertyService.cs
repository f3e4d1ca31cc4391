using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Property;

namespace ModelExchanger.Tortetra.DataAccess.Contracts.Property
{
    /// <summary>
    /// Reads the properties the file cannot hold out of a model, and puts them back.
    /// </summary>
    public interface ISenPropertyService
    {
        UnsupportedPropertyModelJson ReadNotSupportedJson(SenModel model);

        void WriteNotSupportedJson(SenModel model, UnsupportedPropertyModelJson data);
    }
}
