/*
 * Filter kinds to run, numbered 0 to 3: import, update, export and external wizard.
 */
namespace EnvALRILIX80
{
    public enum tagTEnvALRILIXApp_RunFilterType {
        eEP_ImportFilter = 0,
        eEP_UpdateFilter = 1,
        eEP_ExportFilter = 2,
        eEP_ExternWizardFilter = 3,
    }
}
