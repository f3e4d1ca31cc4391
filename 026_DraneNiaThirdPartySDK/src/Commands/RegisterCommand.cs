/*
 * Carries one application registration as an immutable message, and also its answer. A request is
 * built with the public five-argument constructor. The receiver answers with the copying
 * constructor, which keeps the request's application fields and replaces the source, sender and
 * status. Json.NET rebuilds either form through the private constructor.
 */
using System;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Commands
{
    /// <summary>
    /// Registers an application with the connector; answered by a copy with the status set.
    /// </summary>
    public sealed class RegisterCommand : IApiMessage
    {
        /// <summary>
        /// The application's own id doubles as the sender id, and every new request starts Pending
        /// with an empty status message.
        /// </summary>
        public RegisterCommand(ApiMessageSource source, Guid applicationIdentifier, string applicationName, string workingFolder, string executable)
            : this(source, applicationIdentifier, applicationIdentifier, applicationName, workingFolder, executable, ApiMessageStatus.Pending, string.Empty)
        {
        }

        /// <summary>The answer to <paramref name="request"/>, sent by <paramref name="sender"/>.</summary>
        public RegisterCommand(RegisterCommand request, Guid sender, ApiMessageStatus status, string statusMessage)
            : this(ApiMessageSource.Tortetra, sender, request.ApplicationIdentifier, request.ApplicationName, request.WorkingFolder, request.Executable, status, statusMessage)
        {
        }

        /// <summary>
        /// Json.NET matches these parameter names to the JSON property names, which is how the
        /// get-only properties are filled when a message is read back.
        /// </summary>
        [JsonConstructor]
        private RegisterCommand(ApiMessageSource source, Guid sourceIdentifier, Guid applicationIdentifier, string applicationName, string workingFolder, string executable, ApiMessageStatus status, string statusMessage)
        {
            Source = source;
            SourceIdentifier = sourceIdentifier;
            ApplicationIdentifier = applicationIdentifier;
            ApplicationName = applicationName;
            WorkingFolder = workingFolder;
            Executable = executable;
            Status = status;
            StatusMessage = statusMessage;
        }

        public ApiMessageSource Source { get; }

        public Guid SourceIdentifier { get; }

        public Guid ApplicationIdentifier { get; }

        public string ApplicationName { get; }

        /// <summary>The folder holding the application's Read, Write and Temp folders.</summary>
        public string WorkingFolder { get; }

        public string Executable { get; }

        public ApiMessageStatus Status { get; }

        public string StatusMessage { get; }

        /// <summary>
        /// With the default empty status message the text ends in the status and a trailing space,
        /// as in ": Pending ".
        /// </summary>
        public override string ToString() => $"{nameof(RegisterCommand)} {ApplicationName} ({ApplicationIdentifier}) from {Source} {SourceIdentifier}: {Status} {StatusMessage}";
    }
}
