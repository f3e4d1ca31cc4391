using System.Globalization;
using System.Threading;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tek.Utilities
{
  public static class ThreadExtensions
  {
    public static void SetCulture(this Thread thread, IComponentProvider componentProvider)
    {
      // This call sits outside the try, so a failure in Resolve reaches the caller. A null
      // settings provider gives a null key, and the culture is then left as it was.
      var languageKey = componentProvider.Resolve<ISettingsProvider>()?.GetFromRegistry(nameof(GlobalConstants.SettingsProviderConstants.LanguageKey));
      try
      {
        if (!string.IsNullOrEmpty(languageKey))
        {
          // An unknown culture name throws here, before either property changes. The empty catch
          // then leaves both cultures untouched.
          thread.CurrentCulture = new CultureInfo(languageKey);
          thread.CurrentUICulture = new CultureInfo(languageKey);
        }
      }
      catch { }

    }

  }
}
