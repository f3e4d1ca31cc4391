using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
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

    /// <summary>
    /// Waits for the task. On a WPF UI thread the dispatcher keeps running meanwhile, so the
    /// window stays responsive; elsewhere this is a plain Wait. A faulted task throws as Wait does.
    /// </summary>
    public static void WaitWithPumping(this Task task)
    {
      if (SynchronizationContext.Current?.GetType().Name == "DispatcherSynchronizationContext")
        PumpUntilDone(task);
      task.Wait();
    }

    // Kept apart so that WPF types are only touched on a WPF thread.
    private static void PumpUntilDone(Task task)
    {
      var frame = new DispatcherFrame();
      task.ContinueWith(t => frame.Continue = false, TaskScheduler.Default);
      Dispatcher.PushFrame(frame);
    }

  }
}
