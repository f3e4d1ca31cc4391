/*
 * Factory contract for two kinds of third party channel: the command/response communicator, and a
 * message communicator that is returned already initialized for one application's folders.
 */
using System;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal interface IThirdPartyCommunicatorFactory
    {
        IThirdPartyCommunicator CreateObsoleteCommunicator();
        IThirdPartyApiCommunicator CreateInitializedApiCommunicator(Guid applicationIdentifier, string applicationName, string workingFolder, string executable);
    }
}
