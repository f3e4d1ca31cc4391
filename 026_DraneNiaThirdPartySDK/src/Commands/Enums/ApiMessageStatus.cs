namespace DraneNia.ThirdParty.SDK.Commands.Enums
{
    /// <summary>Where a message stands: sent and waiting, or answered.</summary>
    public enum ApiMessageStatus
    {
        Pending,
        Finished
    }
}
