namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal interface IAppSettingsService
    {
        bool IsEnabled(string key);
        bool HasKeys();
        bool HasKey(string key);
        string GetKey(string key);
    }
}
