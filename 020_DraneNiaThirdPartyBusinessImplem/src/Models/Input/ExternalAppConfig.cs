using System;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Input
{
    /// <summary>
    /// Represents configuration about an external application
    /// </summary>
    public sealed class ExternalAppConfig
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ExternalAppConfig"/> class with given params
        /// </summary>
        /// <param name="thirdPartyName">Name of the third party application</param>
        /// <param name="exeFullPath">Full path of the executable</param>
        public ExternalAppConfig(string thirdPartyName, string exeFullPath)
        {
            ThirdPartyName = thirdPartyName;
            ExeFullPath = exeFullPath;
        }

        /// <summary>
        /// Private parameterless path used by CreateDefault and available to the serializer; the
        /// placeholder name and path do not point at a real program.
        /// </summary>
        private ExternalAppConfig() : this("sth.exe", "sth.exe")
        {
        }

        internal static ExternalAppConfig CreateDefault()
        {
            return new ExternalAppConfig();
        }

        /// <summary>
        /// Additional command line parameters for this executable.
        /// </summary>
        [JsonProperty("additional-command-line-params")]
        public string AdditionalCommandLineParams { get; set; } = string.Empty;

        /// <summary>
        /// Name of the third party application
        /// </summary>
        [JsonProperty("third-party-name")]
        public string ThirdPartyName { get; private set; }

        /// <summary>
        /// Full path of the executable
        /// </summary>
        [JsonProperty("exe-full-path")]
        public string ExeFullPath { get; private set; }

        /// <summary>
        /// ThirdPartyId, provided by the client or generated in the ConnectorService, but we want to keep it
        /// so that the client can handle the connection on their side.
        /// </summary>
        [JsonProperty("third-party-id")]
        public Guid? ThirdPartyId { get; set; }
    }
}
