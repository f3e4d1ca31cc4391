/*
 * Supplies the controls the mapper windows are built from: buttons bound to commands by path, a
 * bottom-docked button row, data grids, and text, check, combo and button columns. Each binding is
 * a path resolved against the row or the window's DataContext, and ShowModal shows a window on the
 * application's thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ralnelix.Tek.Mapper.View
{
    /// <summary>
    /// The few controls the code-only mapper windows are made of.
    /// </summary>
    internal static class ViewParts
    {
        /// <summary>
        /// The command comes from the DataContext by path, so the button's enabled state follows
        /// that command's CanExecute.
        /// </summary>
        public static Button Button(string content, string commandPath)
        {
            var button = new Button { Content = content, MinWidth = 80, Margin = new Thickness(4) };
            button.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, new Binding(commandPath));
            return button;
        }

        public static StackPanel ButtonRow(params UIElement[] buttons)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (var button in buttons)
            {
                panel.Children.Add(button);
            }

            // Docked to the bottom, so it must be added to a DockPanel before the child meant to
            // fill the remaining space.
            DockPanel.SetDock(panel, Dock.Bottom);
            return panel;
        }

        public static DataGridTextColumn Text(string header, string path, bool readOnly = true)
        {
            // Read-only columns bind one-way and editable ones two-way; the SortMemberPath makes
            // the header clickable.
            return new DataGridTextColumn { Header = header, Binding = new Binding(path) { Mode = readOnly ? BindingMode.OneWay : BindingMode.TwoWay }, IsReadOnly = readOnly, SortMemberPath = path };
        }

        public static DataGridCheckBoxColumn Check(string header, string path)
        {
            // PropertyChanged pushes a tick to the row at once, rather than when the cell edit is
            // committed.
            return new DataGridCheckBoxColumn { Header = header, Binding = new Binding(path) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged }, SortMemberPath = path };
        }

        /// <summary>
        /// A combo box column: the row's selected value from a list; the list comes from the row
        /// (itemsPath) or, with windowItems, from the window's view model, and rows whose
        /// loadAllPath is true list allItemsPath instead (a "DataContext." path is the window's).
        /// </summary>
        public static DataGridTemplateColumn Combo(string header, string selectedPath, string itemsPath, string displayPath = null, string loadAllPath = null, string allItemsPath = null, bool windowItems = false)
        {
            var combo = new FrameworkElementFactory(typeof(ComboBox));
            var style = new Style(typeof(ComboBox));
            // With windowItems the path is prefixed and resolved from the nearest Window, whose
            // DataContext is the view model; for example MaterialTypes becomes
            // DataContext.MaterialTypes.
            var items = new Binding(windowItems ? "DataContext." + itemsPath : itemsPath);
            if (windowItems)
            {
                items.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Window), 1);
            }

            // ItemsSource is set by a style setter rather than locally, because a local value
            // would override the DataTrigger below.
            style.Setters.Add(new Setter(ItemsControl.ItemsSourceProperty, items));
            if (loadAllPath != null)
            {
                // When the row's loadAllPath value is true, the list switches to allItemsPath;
                // allItemsPath must then be non-null, because StartsWith is called on it.
                var trigger = new DataTrigger { Binding = new Binding(loadAllPath), Value = true };
                var allItems = new Binding(allItemsPath);
                if (allItemsPath.StartsWith("DataContext."))
                {
                    allItems.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Window), 1);
                }

                trigger.Setters.Add(new Setter(ItemsControl.ItemsSourceProperty, allItems));
                style.Triggers.Add(trigger);
            }

            combo.SetValue(FrameworkElement.StyleProperty, style);
            // The selection writes to the row at once, without waiting for the cell edit to end.
            combo.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding(selectedPath) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            if (displayPath != null)
            {
                combo.SetValue(ItemsControl.DisplayMemberPathProperty, displayPath);
            }

            // A template column is sortable only with a SortMemberPath, so this lets its header
            // raise Sorting.
            return new DataGridTemplateColumn { Header = header, CellTemplate = new DataTemplate { VisualTree = combo }, SortMemberPath = selectedPath };
        }

        public static DataGridTemplateColumn CommandButton(string header, string windowCommandPath)
        {
            var button = new FrameworkElementFactory(typeof(Button));
            button.SetValue(ContentControl.ContentProperty, header);
            // The command belongs to the window's view model, and the empty binding passes the
            // row's own item as the parameter.
            button.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, new Binding("DataContext." + windowCommandPath) { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Window), 1) });
            button.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandParameterProperty, new Binding());
            return new DataGridTemplateColumn { Header = header, CellTemplate = new DataTemplate { VisualTree = button }, CanUserSort = false };
        }

        /// <summary>
        /// Shows a TWindow modally over the main window, on the application's thread, with the
        /// view model as its DataContext; closeOn is handed the window's Close to hook to the view
        /// model's closing event. Without a running WPF application nothing is shown.
        /// </summary>
        public static void ShowModal<TWindow>(object viewModel, Action<Action> closeOn) where TWindow : Window, new()
        {
            var application = Application.Current;
            if (application == null)
            {
                return;
            }

            application.Dispatcher.Invoke(() =>
            {
                var window = new TWindow { DataContext = viewModel, Owner = application.MainWindow };
                // Hands over Close so the caller can subscribe it to the view model's closing
                // event before the modal loop starts.
                closeOn(window.Close);
                window.ShowDialog();
            });
        }

        public static DataGrid Grid(string itemsPath, bool autoColumns = false, string selectedPath = null)
        {
            // Users cannot add or delete rows; a selectedPath, when given, is bound two-way.
            var grid = new DataGrid { AutoGenerateColumns = autoColumns, CanUserAddRows = false, CanUserDeleteRows = false, Margin = new Thickness(4) };
            grid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(itemsPath));
            if (selectedPath != null)
            {
                grid.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding(selectedPath) { Mode = BindingMode.TwoWay });
            }

            return grid;
        }
    }
}
