namespace ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD
{
    /// <summary>
    /// Displacement result in a node.
    /// </summary>
    public sealed class SenDisplacementInNodes0D : SenResult0DBase
    {
    }
}
