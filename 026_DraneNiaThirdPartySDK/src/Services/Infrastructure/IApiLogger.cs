using System.Runtime.CompilerServices;

namespace DraneNia.ThirdParty.SDK.Services.Infrastructure
{
    /// <summary>Writes one log message, marked with the calling place.</summary>
    public delegate void LogEventHandler(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1);

    /// <summary>
    /// The SDK's logger; the host hands in its own (e.g. an adapter to its event service).
    /// </summary>
    public interface IApiLogger
    {
        LogEventHandler Error { get; }
    }
}
