/*
 * Result codes for application calls: 1 means success, 0 a generic failure, -9999 not yet set, and
 * negative values name specific open, close or command errors.
 */
namespace EnvALRILIX80
{
    public enum tagTEnvALRILIXApp_Errors {
        eErrUninitialized = -9999,
        eErrFail = 0,
        eSucceeded = 1,

        eErrAppOpenInvalidAppPath = -1,
        eErrAppOpenSecondInstance = -2,
        eErrAppOpenDCOM = -3,
        eErrAppOpenMarshalling = -4,
        eErrAppOpenDCOMCommunication = -5,
        eErrAppOpenServerExecutionFailed = -6,
        eErrInitEnvironmentFailed = -7,
        eErrAppOpenServerExecutionFailed2 = -8,
        eErrAppOpenStartLocalServer = -9,
        eErrAppOpenStartAlrilixTimeout = -10,

        /// <summary>
        /// These reuse -1 and -2 from the open errors, so the code must be read with the call that
        /// returned it.
        /// </summary>
        eErrCloseNotOpenedApp = -1,
        eErrCloseCantCloseDocuments = -2,
        eErrNotExistCommand = -1,

    }
}
