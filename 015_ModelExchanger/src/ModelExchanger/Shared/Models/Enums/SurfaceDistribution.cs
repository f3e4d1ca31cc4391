namespace ModelExchanger.Shared.Models.Enums
{
    /// <summary>
    /// How a free surface load is spread over its area.
    /// </summary>
    public enum SurfaceDistribution
    {
        Uniform
    }
}
