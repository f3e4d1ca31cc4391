/*
 * Ways to close the ADM service: exit at 0 or detach at 1.
 */
namespace EnvALRILIX80
{
    public enum tagTEnvALRILIX_ADMServiceCloseMode {
        eEnvALRILIX_ADMServiceCloseMode_Exit = 0,
        eEnvALRILIX_ADMServiceCloseMode_Detach = 1,
    }
}
