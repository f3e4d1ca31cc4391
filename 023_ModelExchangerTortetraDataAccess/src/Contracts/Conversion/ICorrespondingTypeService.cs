using System;

namespace ModelExchanger.Tortetra.Conversion.Contracts.Services
{
    /// <summary>
    /// Finds the analysis data model type that a Sen type corresponds to.
    /// </summary>
    public interface ICorrespondingTypeService
    {
        Type CorrespondingAdmTypeForSenType(Type senType);
    }
}
