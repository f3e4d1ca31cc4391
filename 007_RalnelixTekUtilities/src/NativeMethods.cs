using System;
using System.Diagnostics;
using System.Linq;

namespace Ralnelix.Tek.Utilities
{
    public static class NativeMethods
    {
        /// <summary>
        /// Starts the running program again with the same arguments and ends this instance (the
        /// WPF application when there is one), e.g. after a change of language.
        /// </summary>
        public static void Restart()
        {
            var arguments = Environment.GetCommandLineArgs().Skip(1).Select(x => "\"" + x + "\"");
            Process.Start(Process.GetCurrentProcess().MainModule.FileName, string.Join(" ", arguments));
            if (System.Windows.Application.Current != null)
                System.Windows.Application.Current.Shutdown();
            else
                Environment.Exit(0);
        }
    }
}
