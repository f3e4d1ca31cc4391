using System;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    /// <summary>
    /// Exception thrown when TORTETRA XML processing encounters invalid or corrupt object data.
    /// Used to provide detailed error information for TORTETRA XML parsing failures.
    /// </summary>
    [Serializable]
    public class InvalidObjectDataException : Exception { }
}
