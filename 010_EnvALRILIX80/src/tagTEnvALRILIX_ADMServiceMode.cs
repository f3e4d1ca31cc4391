/*
 * ADM service mode, where the default of 0 is Unknown and the others are server-with-client or
 * local connect.
 */
namespace EnvALRILIX80
{
    public enum tagTEnvALRILIX_ADMServiceMode {
        eEnvALRILIX_ADMServiceMode_Unknown = 0,
        eEnvALRILIX_ADMServiceMode_ServerWithClient = 1,
        eEnvALRILIX_ADMServiceMode_LocalConnect = 2,
    }
}
