using System.Windows.Controls;
using System.Windows.Data;

namespace Ralnelix.Tek.Application.View
{
    /// <summary>
    /// Code-only status list of StatusReporterService (its DataContext): the messages of the run.
    /// </summary>
    internal class StatusReporterView : UserControl
    {
        public StatusReporterView()
        {
            var list = new ListBox { DisplayMemberPath = "Message", MinHeight = 100, MaxHeight = 200 };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("LogMessages"));
            Content = list;
        }
    }
}
