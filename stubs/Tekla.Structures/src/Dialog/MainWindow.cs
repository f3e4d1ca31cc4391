// Stand-in for the CAD host's Open API: Tekla.Structures.Dialog.MainWindow (the host's main window frame that docks
// external windows).
using System;
using System.Collections.Generic;

namespace Tekla.Structures.Dialog
{
    public class MainWindow
    {
        private readonly Dictionary<string, IntPtr> _externalWindows = new Dictionary<string, IntPtr>();

        public static MainWindow Frame { get; } = new MainWindow();

        /// <summary>Docks the window of this handle under the name; false for a null handle.</summary>
        public bool AddExternalWindow(string name, IntPtr handle)
        {
            if (handle == IntPtr.Zero)
            {
                return false;
            }

            _externalWindows[name] = handle;
            return true;
        }
    }
}
