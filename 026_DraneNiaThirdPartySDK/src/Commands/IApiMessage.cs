using System;
using DraneNia.ThirdParty.SDK.Commands.Enums;

namespace DraneNia.ThirdParty.SDK.Commands
{
    /// <summary>
    /// A message on the message file channel.
    /// </summary>
    public interface IApiMessage
    {
        ApiMessageSource Source { get; }

        /// <summary>Id of the application the message belongs to.</summary>
        Guid SourceIdentifier { get; }
    }
}
