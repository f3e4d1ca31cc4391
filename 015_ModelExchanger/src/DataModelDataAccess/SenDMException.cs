/*
 * Exception that carries a SenErrorCode, exposed through the read-only code property.
 */
using System;

namespace DataModelDataAccess
{
    public class SenDMException : Exception
    {
        public SenDMException(SenErrorCode code)
        {
            this.code = code;
        }
        public SenErrorCode code { get; }
    }
}
