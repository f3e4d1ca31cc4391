using System.Diagnostics;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Communication
{
    /// <summary>
    /// Represents data for third party communicator
    /// </summary>
    internal sealed class ThirdPartyCommunicatorData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThirdPartyCommunicatorData"/> class.
        /// </summary>
        /// <param name="thirdPartyInput">The third party input.</param>
        public ThirdPartyCommunicatorData(ThirdPartyCommunicatorInput thirdPartyInput)
        {
            // The input is held as given; nothing here validates it, so callers that need a usable
            // path or id run Check on it first.
            ThirdPartyInput = thirdPartyInput;
        }

        /// <summary>Gets the third party input.</summary>
        /// <value>The third party input.</value>
        public ThirdPartyCommunicatorInput ThirdPartyInput { get; }

        /// <summary>Gets or sets the third party process.</summary>
        /// <value>The third party process.</value>
        public Process ThirdPartyProcess { get; set; }

        /// <summary>Gets or sets a value indicating whether this instance is third party ready.</summary>
        /// <value><c>true</c> if this instance is third party ready; otherwise, <c>false</c>.</value>
        public bool IsThirdPartyReady { get; set; }
    }
}
