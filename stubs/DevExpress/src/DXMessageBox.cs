// Stand-in for DevExpress.Xpf.Core.DXMessageBox (DevExpress WPF, not served): Show hands on to WPF's MessageBox.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    public static class DXMessageBox
    {
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption,
            MessageBoxButton button, MessageBoxImage icon)
        {
            return owner == null
                ? MessageBox.Show(messageBoxText, caption, button, icon)
                : MessageBox.Show(owner, messageBoxText, caption, button, icon);
        }
    }
}
