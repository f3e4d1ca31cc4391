/*
 * A serializable exception that has only a parameterless constructor and carries no message.
 */
using System;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Exceptions
{
    [Serializable]
    public class InvalidObjectDataException : Exception
    {
        public InvalidObjectDataException() { }

    }
}
