/*
 * Wraps the Windows Forms file and folder pickers and the DevExpress message box behind
 * IDialogService, so callers get plain strings and nullable booleans back. Every picker returns
 * the chosen path, or an empty string when the user cancels. The message and prompt methods use
 * the application's main window as owner. When no WPF Application exists, the message methods do
 * nothing and the prompts answer as if the user had confirmed.
 */
using System.Windows;
using Ralnelix.Tek.Interfaces;
using Microsoft.Win32;

namespace Ralnelix.Tek.Application.Services
{
    public class DialogService : IDialogService
    {
        /// <summary>
        /// The dialog itself checks that both the file and its path exist, so a non-empty result
        /// names a file that existed when it was picked; fileName pre-fills the name box.
        /// </summary>
        public string GetFileToOpen(string fileName = "")
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog
            {
                Title = Resources.Resources.BrowseTortetraFiles,
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = "s2t",
                FileName = fileName,
                // The text "All Files (*)" alone is no filter (the dialog throws): its pattern joins it.
                Filter = Resources.Resources.AllFilesFilter + "|*"
            };

            // Any result other than OK, such as Cancel, yields an empty string, so callers test
            // for empty rather than null.
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) return openFileDialog.FileName;
            return "";
        }

        /// <summary>
        /// This is the save counterpart: the file need not exist, but its folder must.
        /// </summary>
        public string GetFileToSave(string fileName)
        {
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog
            {
                Title = Resources.Resources.BrowseTortetraFiles,
                CheckFileExists = false,
                CheckPathExists = true,
                DefaultExt = "t2s",
                FileName = fileName,
                Filter = Resources.Resources.TeklaToTORTETRAFileFilter
            };
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) return saveFileDialog.FileName;
            return "";
        }

        public string GetDirectory(string defaultDirectory)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                // The browser starts at defaultDirectory and has no new-folder button, so only
                // folders that already exist can be chosen.
                dialog.SelectedPath = defaultDirectory;
                dialog.ShowNewFolderButton = false;
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : "";
            }
        }

        public void ShowMessage(string message)
        {
            // Without a running WPF Application there is no owner window, so the message is
            // dropped silently instead of shown without an owner.
            var application = System.Windows.Application.Current;
            if (application != null)
                DevExpress.Xpf.Core.DXMessageBox.Show(application.MainWindow,
                    message, GetTitle(), MessageBoxButton.OK, MessageBoxImage.None);
        }

        public void ShowWarning(string message)
        {
            var application = System.Windows.Application.Current;
            if (application != null)
                DevExpress.Xpf.Core.DXMessageBox.Show(application.MainWindow,
                    message, GetTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void ShowError(string message)
        {
            var application = System.Windows.Application.Current;
            if (application != null)
                DevExpress.Xpf.Core.DXMessageBox.Show(application.MainWindow,
                    message, GetTitle(), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public bool? PromptForContinuation(string message, MessageBoxButton messageBoxButton = MessageBoxButton.YesNoCancel)
        {
            var application = System.Windows.Application.Current;
            if (application != null)
            {
                // Cancel is the starting value, so a result that is never set still maps to null.
                var result = MessageBoxResult.Cancel;
                // Invoke runs the box on the UI thread and blocks the calling thread until the
                // user answers, so a background caller can use the answer directly.
                application.Dispatcher.Invoke(() => {
                    result = DevExpress.Xpf.Core.DXMessageBox.Show(application.MainWindow,
                    message, GetTitle(), messageBoxButton, MessageBoxImage.Question);
                });
                // Yes maps to true and No to false; anything else maps to null, whether Cancel or
                // OK from an OKCancel button set.
                if (result == MessageBoxResult.Yes) return true;
                if (result == MessageBoxResult.No) return false;
                return null;
            }

            // With no Application nobody can be asked, so the caller is told to continue.
            return true;
        }

        public bool PromptForContinuationNoCancellation(string message)
        {
            var application = System.Windows.Application.Current;
            if (application != null)
            {
                var result = MessageBoxResult.Cancel;
                application.Dispatcher.Invoke(() =>
                {
                    result = DevExpress.Xpf.Core.DXMessageBox.Show(application.MainWindow,
                            message, GetTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question);
                    
                });
                // Only Yes gives true.
                return result == MessageBoxResult.Yes;
            }

            return true;
        }

        /// <summary>
        /// All boxes share the application title from resources.
        /// </summary>
        private string GetTitle()
        {
            return Resources.Resources.AppTitle;
        }
    }
}
