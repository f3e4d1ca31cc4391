namespace DraneNia.ThirdParty.SDK.Models.Commands
{
    /// <summary>
    /// Base of everything passed over the command/response file channel.
    /// </summary>
    public abstract class ApiBase
    {
        protected ApiBase()
        {
        }
    }
}
