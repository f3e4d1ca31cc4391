// Test-only stand-in for the two WPF types that the link's service interfaces name (the status
// reporter's view element, the dialog service's button choice); see the csproj.
namespace System.Windows
{
    public class FrameworkElement
    {
    }

    public enum MessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }
}
