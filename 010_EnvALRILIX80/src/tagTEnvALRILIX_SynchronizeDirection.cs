/*
 * Synchronisation direction: 0 copies from DS to the external source, and 1 copies back.
 */
namespace EnvALRILIX80
{
    public enum tagTEnvALRILIX_SynchronizeDirection {
        eEnvALRILIX_SyncDir_From_DS_To_ExternalSource = 0,
        eEnvALRILIX_SyncDir_From_ExternalSource_To_DS = 1,
    }
}
