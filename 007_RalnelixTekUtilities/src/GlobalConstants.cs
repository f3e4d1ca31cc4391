namespace Ralnelix.Tek.Utilities
{
    public static class GlobalConstants
    {
        public static class SettingsProviderConstants
        {
            /// <summary>
            /// Registry value holding the user's language (a culture name such as "en-US").
            /// </summary>
            public const string LanguageKey = "LanguageKey";
        }
    }
}
