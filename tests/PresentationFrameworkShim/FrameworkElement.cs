// Test-only stand-in for the one WPF type that the link's status reporter interface names; see the csproj.
namespace System.Windows
{
    public class FrameworkElement
    {
    }
}
