using DraneNia.ThirdParty.SDK.Models.Commands;

namespace DraneNia.ThirdParty.SDK.Services.Factory
{
    public static class ApiCommandFactory
    {
        /// <summary>The command a connector sends once it is ready.</summary>
        public static ApiCommand CreateThirdPartyReadyApiCommand()
        {
            return new ApiCommand(new ApiCommandIdentification(ApiCommandIdentification.ThirdPartyReadyId(), "ThirdPartyReady"));
        }
    }
}
