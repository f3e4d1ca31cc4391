using System;
using System.IO;
using CSInfrastructure.CodeContracts;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Input
{
    /// <summary>
    /// Contains the data for the input for <see cref="ThirdPartyCommunicatorInput"/> class.
    /// </summary>
    public class ThirdPartyCommunicatorInput
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThirdPartyCommunicatorInput"/> class.
        /// </summary>
        /// <param name="thirdPartyId">The third party id.</param>
        /// <param name="exeFullPath">The exe full path.</param>
        /// <param name="thirdPartyName">The name of the third party.</param>
        /// <param name="workingDirectory">The working directory.</param>
        public ThirdPartyCommunicatorInput(Guid thirdPartyId, string exeFullPath, string thirdPartyName, string workingDirectory)
        {
            ThirdPartyId = thirdPartyId;
            ExeFullPath = exeFullPath;
            ThirdPartyName = thirdPartyName;
            WorkingDirectory = workingDirectory;
        }

        /// <summary>
        /// The default picks a fresh id and a Temp folder under the current directory, so two
        /// defaults never share an id and the folder is not created here.
        /// </summary>
        private ThirdPartyCommunicatorInput() : this(Guid.NewGuid(), "ThirdParty.exe", "ThirdParty", Path.Combine(Environment.CurrentDirectory, "Temp"))
        {
        }

        internal static ThirdPartyCommunicatorInput CreateDefault()
        {
            return new ThirdPartyCommunicatorInput();
        }

        /// <summary>
        /// Checks the content of this instance for Contracts
        /// </summary>
        public void Check()
        {
            // Check throws through Guard on the first failing rule; the executable and working
            // directory must already exist on disk when it runs.
            Guard.IsNotEmpty(ThirdPartyId, nameof(ThirdPartyId));
            Guard.IsExistingFile(ExeFullPath, nameof(ExeFullPath));
            Guard.IsNotNullOrWhiteSpace(ThirdPartyName, nameof(ThirdPartyName));
            Guard.IsExistingDirectory(WorkingDirectory, nameof(WorkingDirectory));
        }

        /// <summary>Gets the third party identifier.</summary>
        /// <value>The third party identifier.</value>
        [JsonProperty("third-party-id")]
        public Guid ThirdPartyId { get; private set; }

        /// <summary>
        /// Additional command line parameters for this executable.
        /// </summary>
        [JsonProperty("additional-command-line-params")]
        public string AdditionalCommandLineParams { get; set; } = string.Empty;

        /// <summary>Gets the unique identifier.</summary>
        /// <value>The unique identifier.</value>
        [JsonIgnore] public string UniqueId => DoNotUseUniqueId ? "" : ThirdPartyId.ToString("N");

        /// <summary>Gets or sets a value indicating whether [do not use unique identifier].</summary>
        /// <value><c>true</c> if [do not use unique identifier]; otherwise, <c>false</c>.</value>
        [JsonIgnore] public bool DoNotUseUniqueId { get; set; }

        /// <summary>Gets the full path of the executable.</summary>
        /// <value>The full path of the executable.</value>
        [JsonProperty("exe-full-path")]
        public string ExeFullPath { get; private set; }

        /// <summary>Gets the name of the third party.</summary>
        /// <value>The name of the third party.</value>
        [JsonProperty("third-party-name")]
        public string ThirdPartyName { get; private set; }

        /// <summary>
        /// Gets the working directory.
        /// </summary>
        /// <value>The working directory.</value>
        [JsonProperty("working-directory")]
        public string WorkingDirectory { get; private set; }
    }
}
