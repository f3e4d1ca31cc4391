/*
 * Contract for routing commands: IsExperimentalCommand picks out a message type, and
 * HandleExperimentalCommand receives that message along with both the third party and host
 * communicators.
 */
using System;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal interface IExperimentalCommandsService
    {
        bool IsExperimentalCommand(Type messageType);
        void HandleExperimentalCommand(IApiMessage message, IThirdPartyApiCommunicator thirdParty, ITortetraEngineerApiCommunicator tortetraEngineer);
    }
}
