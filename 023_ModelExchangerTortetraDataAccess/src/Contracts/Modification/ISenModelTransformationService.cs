using DataModelDataAccess;

namespace ModelExchanger.Tortetra.DataAccess.Contracts.Modification
{
    /// <summary>
    /// Converts the orientation conventions of a model's members (and what refers to them).
    /// </summary>
    public interface ISenModelTransformationService
    {
        void TransformCrossSections(SenModel model, SenObjectTransformationWorkflow workflow);
    }
}
