using System;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// The user stopped the exchange (e.g. declined to create the analysis model).
    /// </summary>
    public class ProcessAbortedException : Exception
    {
        public ProcessAbortedException()
        {
        }
    }

    /// <summary>
    /// The analysis program's command-line bridge did not report success.
    /// </summary>
    public class TortetraEngineerInteropException : Exception
    {
        public TortetraEngineerInteropException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A call into the CAD host failed; Exception is the host's own error.
    /// </summary>
    public class TeklaStructuresInteropException : Exception
    {
        public TeklaStructuresInteropException(string message, Exception exception) : base(message, exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
