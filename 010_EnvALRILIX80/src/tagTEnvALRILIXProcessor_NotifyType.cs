/*
 * Processor notifications numbered from 1, so a default value of 0 matches no member.
 */
namespace EnvALRILIX80
{
    public enum tagTEnvALRILIXProcessor_NotifyType {
        eEPNotify_Start = 1,
        eEPNotify_Stop = 2,
        eEPNotify_FinishRequest = 3,
    }
}
