/*
 * Builds a folder layout for each process under the input's working directory: a folder named by
 * the unique id, holding Read, Write and Temp subfolders and the path of an input JSON. CreateAll
 * makes these folders on disk. CreateApiConfiguration only computes the matching settings, adding
 * the current process id, and does not touch the disk.
 */
using System.Diagnostics;
using System.IO;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal sealed class ThirdPartyPathMaker : PathMakerBase, IThirdPartyPathMaker
    {
        private string GetThirdPartyWorkingDir(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            // For working directory D:\w and id abc this gives D:\w\abc; with an empty id
            // Path.Combine returns D:\w itself.
            return Path.Combine(input.WorkingDirectory, uniqueId);
        }

        private string GetThirdPartyReadFolder(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            return Path.Combine(GetThirdPartyWorkingDir(input, uniqueId), "Read");
        }

        private string GetThirdPartyWriteFolder(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            return Path.Combine(GetThirdPartyWorkingDir(input, uniqueId), "Write");
        }

        private string GetThirdPartyTempFolder(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            return Path.Combine(GetThirdPartyWorkingDir(input, uniqueId), "Temp");
        }

        public string ThirdPartyExeInputJson(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            return Path.Combine(GetThirdPartyWorkingDir(input, uniqueId), "ThirdPartyExeInput.json");
        }

        public void CreateAll(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            // input.Check runs before any folder is created.
            input.Check();
            // The working folder is created first, then its three subfolders.
            CreateNotExistingFolder(GetThirdPartyWorkingDir(input, uniqueId));
            CreateNotExistingFolder(GetThirdPartyReadFolder(input, uniqueId));
            CreateNotExistingFolder(GetThirdPartyWriteFolder(input, uniqueId));
            CreateNotExistingFolder(GetThirdPartyTempFolder(input, uniqueId));
        }

        public ApiCommunicatorSettings CreateApiConfiguration(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            var output = new ApiCommunicatorSettings(GetThirdPartyReadFolder(input, uniqueId),
                GetThirdPartyWriteFolder(input, uniqueId),
                GetThirdPartyTempFolder(input, uniqueId),
                Process.GetCurrentProcess().Id);
            return output;
        }

        /// <summary>
        /// With an empty id the folders sit directly under the working directory, e.g. D:\w\Read,
        /// D:\w\Write and D:\w\Temp.
        /// </summary>
        public ApiCommunicatorSettings CreateApiCommunicatorSettings(ThirdPartyCommunicatorInput input)
        {
            // uniqueIds are only valid for connector applications, TortetraEngineer does not create them
            return CreateApiConfiguration(input, string.Empty);
        }
    }
}
