/*
 * Builds the end reactions dialog in code: a description, a bound list of reaction types, the
 * bound results and OK and Cancel buttons, all resolved against the window's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RES = Ralnelix.Tek.Resources.Resources;

namespace Ralnelix.Tek.Mapper.View
{
    /// <summary>
    /// The end reactions dialog of EndReactionsViewModel (code-only): the result kind, its
    /// results, OK and Cancel.
    /// </summary>
    public class EndReactionsWindow : Window
    {
        public EndReactionsWindow()
        {
            Title = RES.End_reactions_Title;
            Width = 400;
            Height = 400;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var description = new TextBlock { Text = RES.End_reactions_description, Margin = new Thickness(4), TextWrapping = TextWrapping.Wrap };
            DockPanel.SetDock(description, Dock.Top);

            var types = new ComboBox { Margin = new Thickness(4) };
            // Both paths are looked up on the DataContext set by whoever shows the window;
            // changing the selected type writes back through the two-way binding.
            types.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ReactionTypes"));
            types.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("SelectedReactionType") { Mode = BindingMode.TwoWay });
            DockPanel.SetDock(types, Dock.Top);

            var results = new ListBox { Margin = new Thickness(4) };
            results.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Results"));
            results.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("SelectedResult") { Mode = BindingMode.TwoWay });

            // Order matters: the two top-docked parts stack in the order added, the button row
            // docks to the bottom, and results, added last, fills what is left.
            var panel = new DockPanel();
            panel.Children.Add(description);
            panel.Children.Add(types);
            panel.Children.Add(ViewParts.ButtonRow(ViewParts.Button(RES.OK, "OkCommand"), ViewParts.Button(RES.Cancel, "CancelCommand")));
            panel.Children.Add(results);
            Content = panel;
        }
    }
}
