/*
 * Checks whether a Process object refers to a running process and kills it only in that case.
 */
using System.Diagnostics;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    [System.Obsolete("Merged with IProcessService")]
    internal sealed class ProcessUtils: IProcessUtils
    {
        /// <summary>
        /// A null process and one that has exited both count as not working, and so does the
        /// exception case below; true means the process exists and has not exited.
        /// </summary>
        public bool IsExecutingProcessWorking(Process thirdPartyProcess)
        {
            try
            {
                // process can be null and it has no "HasExited" property
                if (thirdPartyProcess == null || thirdPartyProcess.HasExited)
                {
                    return false;
                }

                // process exist, it's executing
                return true;
            }
            catch (System.InvalidOperationException) // was not started
            {
                return false;
            }
        }

        public void KillWorkingProcess(Process thirdPartyProcess)
        {
            if (IsExecutingProcessWorking(thirdPartyProcess))
            {
                thirdPartyProcess?.Kill();
            }
        }
    }
}
