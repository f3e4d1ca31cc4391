using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD
{
    /// <summary>
    /// Base of the results along a member (1D).
    /// </summary>
    public abstract class SenResult1DBase : SenResultBase, ISenResult
    {
    }
}
