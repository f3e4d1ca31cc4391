/*
 * Connector-side path contract: it creates an application's folders, names its input JSON, and
 * builds communicator settings either for a unique id, as Start uses, or from the input alone, as
 * the factory uses.
 */
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal interface IThirdPartyPathMaker
    {
        string ThirdPartyExeInputJson(ThirdPartyCommunicatorInput input, string uniqueId);
        void CreateAll(ThirdPartyCommunicatorInput input, string uniqueId);
        ApiCommunicatorSettings CreateApiConfiguration(ThirdPartyCommunicatorInput input, string uniqueId);
        ApiCommunicatorSettings CreateApiCommunicatorSettings(ThirdPartyCommunicatorInput input);
    }
}
