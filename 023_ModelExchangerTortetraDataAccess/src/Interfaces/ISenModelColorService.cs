using DataModelDataAccess;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Interfaces
{
    /// <summary>
    /// Colours the model's coloured elements by their colour dependency (e.g. thickness).
    /// </summary>
    public interface ISenModelColorService
    {
        void CreateColors(SenModel senModel);
    }
}
