/*
 * Builds third party communicators from injected delegates, so each call yields a fresh instance.
 * The API communicator is also initialized with settings derived from the application's folders
 * before it is returned.
 */
using System;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal sealed class ThirdPartyCommunicatorFactory : IThirdPartyCommunicatorFactory
    {
        /// <summary>
        /// The delegates come from the composition root; each one builds a new object graph on
        /// every call.
        /// </summary>
        private readonly Func<IThirdPartyCommunicator> createObsoleteCommunicator;
        private readonly Func<ThirdPartyApiCommunicator> createApiCommunicator;
        private readonly IThirdPartyPathMaker pathMaker;

        public ThirdPartyCommunicatorFactory(Func<IThirdPartyCommunicator> createObsoleteCommunicator, Func<ThirdPartyApiCommunicator> createApiCommunicator, IThirdPartyPathMaker pathMaker)
        {
            this.createObsoleteCommunicator = createObsoleteCommunicator;
            this.createApiCommunicator = createApiCommunicator;
            this.pathMaker = pathMaker;
        }

        public IThirdPartyCommunicator CreateObsoleteCommunicator() => createObsoleteCommunicator();

        /// <summary>
        /// The working folder is the one holding the application's Read, Write and Temp folders.
        /// </summary>
        public IThirdPartyApiCommunicator CreateInitializedApiCommunicator(Guid applicationIdentifier, string applicationName, string workingFolder, string executable)
        {
            // This input is used only to derive settings. It carries identity, executable, name
            // and folder, with DoNotUseUniqueId set to true.
            var input = new ThirdPartyCommunicatorInput(applicationIdentifier, executable, applicationName, workingFolder) { DoNotUseUniqueId = true };
            var communicator = createApiCommunicator();
            // Initialization happens here, so callers receive a communicator already bound to the
            // application's folders.
            communicator.Initialize(pathMaker.CreateApiCommunicatorSettings(input));
            return communicator;
        }
    }
}
