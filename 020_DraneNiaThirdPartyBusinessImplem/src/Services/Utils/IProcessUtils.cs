using System.Diagnostics;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal interface IProcessUtils
    {
        bool IsExecutingProcessWorking(Process thirdPartyProcess);
        void KillWorkingProcess(Process thirdPartyProcess);
    }
}
