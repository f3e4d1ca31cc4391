/*
 * Process contract: start a third party application for an input and id, check whether its process
 * is still working, and kill it.
 */
using System.Diagnostics;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal interface IThirdPartyStarter
    {
        Process StartThirdParty(ThirdPartyCommunicatorInput input, string uniqueId);
        bool IsExecutingProcessWorking(Process thirdPartyProcess);
        void KillWorkingProcess(Process thirdPartyProcess);
    }
}
