/*
 * Synchronisation type, where 0 is unknown and ADM at 1 is the only concrete kind.
 */
namespace EnvALRILIX80
{
    public enum tagTEnvALRILIX_SynchronizeType {
        eEnvALRILIX_SyncType_Unknown = 0,
        eEnvALRILIX_SyncType_ADM = 1,
    }
}
