/*
 * Save choice when closing: 0 discards changes, 1 prompts, 2 saves.
 */
namespace EnvALRILIX80
{
    public enum tagTEnvALRILIXApp_SaveChanges {
        eEPSaveChangesNo = 0,
        eEPSaveChangesPrompt = 1,
        eEPSaveChangesYes = 2,
    }
}
