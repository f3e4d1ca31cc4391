namespace Ralnelix.Structural.DataExchange.Enums
{
    /// <summary>
    /// GetMaterialType relies on this order of names; Unknown is not the default value.
    /// </summary>
    public enum MaterialType
    {
        Steel,
        Concrete,
        Timber,
        Unknown,
        General,
        ReinforcementSteel
    }
}
