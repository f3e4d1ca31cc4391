using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD
{
    /// <summary>
    /// Base of the results at a point (0D), e.g. nodal displacements.
    /// </summary>
    public abstract class SenResult0DBase : SenResultBase, ISenResult
    {
    }
}
