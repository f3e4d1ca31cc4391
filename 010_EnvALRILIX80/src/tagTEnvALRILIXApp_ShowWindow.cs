/*
 * Window display states, 0 to 5, from hidden through shown, normal and minimized variants.
 */
namespace EnvALRILIX80
{
    public enum tagTEnvALRILIXApp_ShowWindow {
        eEPShowWindowHide = 0,
        eEPShowWindowShow = 1,
        eEPShowWindowShowNA = 2,
        eEPShowWindowShowNormal = 3,
        eEPShowWindowShowMinimized = 4,
        eEPShowWindowShowMinNoActive = 5,
    }
}
