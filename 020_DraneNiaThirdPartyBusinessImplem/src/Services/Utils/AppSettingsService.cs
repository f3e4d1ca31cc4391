/*
 * Reads the application's appSettings section through ConfigurationManager and adds a helper that
 * reads a value as a boolean flag.
 */
using System.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal sealed class AppSettingsService : IAppSettingsService
    {
        /// <summary>
        /// A missing key, a blank value or text that bool.TryParse rejects, such as "yes", all give
        /// false; "true" in any letter case gives true.
        /// </summary>
        public bool IsEnabled(string key)
        {
            var value = GetKey(key);
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            if (bool.TryParse(value, out var result))
            {
                return result;
            }

            return false;
        }

        public bool HasKeys()
        {
            return ConfigurationManager.AppSettings.HasKeys();
        }

        public bool HasKey(string key)
        {
            return ConfigurationManager.AppSettings[key] != null;
        }

        public string GetKey(string key)
        {
            // A missing key returns null.
            if (!HasKey(key))
            {
                return null;
            }

            return ConfigurationManager.AppSettings[key];
        }
    }
}
