namespace DraneNia.ThirdParty.SDK.Commands.Enums
{
    /// <summary>The side a message comes from.</summary>
    public enum ApiMessageSource
    {
        Tortetra,
        ThirdPartyApplication
    }
}
