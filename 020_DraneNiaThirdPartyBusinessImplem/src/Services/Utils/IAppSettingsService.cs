/*
 * Contract that answers whether the app setting under a key is enabled.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal interface IAppSettingsService
    {
        bool IsEnabled(string key);
    }
}
