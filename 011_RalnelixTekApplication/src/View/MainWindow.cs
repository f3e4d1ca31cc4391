using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ralnelix.Tek.Application.ViewModel;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tek.Application.View
{
    using Strings = global::Ralnelix.Tek.Resources.Resources;

    /// <summary>
    /// Code-only main window of TortetraExchangeViewModel (its DataContext): the language, the
    /// exchange settings and commands of MainViewModel, the options of ExchangeSettingsViewModel,
    /// and while a run is shown the summary of MainViewModel.SummaryViewModel.
    /// </summary>
    internal class MainWindow : Window
    {
        public MainWindow()
        {
            Title = Strings.AppTitle;
            SizeToContent = SizeToContent.WidthAndHeight;

            var language = Bind(new ComboBox(), ItemsControl.ItemsSourceProperty, "SupportedLanguages");
            Bind(language, ComboBox.SelectedItemProperty, "SelectedLanguage");

            var versions = Bind(new ComboBox { DisplayMemberPath = "Version" }, ItemsControl.ItemsSourceProperty, "MainViewModel.TortetraVersions");
            Bind(versions, ComboBox.SelectedItemProperty, "MainViewModel.SelectedTortetraVersion");

            var settings = new StackPanel();
            Bind(settings, IsEnabledProperty, "IsProcessing", new BooleanFlipConverter());
            settings.Children.Add(Row(Strings.Version, Bind(new TextBlock(), TextBlock.TextProperty, "Version")));
            settings.Children.Add(Row(Strings.Settings, language));
            settings.Children.Add(Row(Strings.NationalCode, Combo("MainViewModel.NationalCodes", "MainViewModel.SelectedNationalCode")));
            settings.Children.Add(Row(Strings.TortetraEngineerVersion, versions, CommandButton(Strings.Add_TORTETRA_Version, "MainViewModel.AddTortetraVersionCommand")));
            settings.Children.Add(Row(Strings.ExchangeMode, Combo("MainViewModel.ExchangeModes", "MainViewModel.SelectedExchangeMode")));
            settings.Children.Add(Row(Strings.ExportMode, Combo("MainViewModel.ExportModes", "MainViewModel.SelectedExportMode")));
            settings.Children.Add(Row(Strings.Tortetra_Engineer,
                Bind(new RadioButton { Content = Strings.New_Project, GroupName = "Project" }, ToggleButtonIsChecked, "MainViewModel.CreateNewTortetraProject"),
                Bind(new RadioButton { Content = Strings.Update_Project, GroupName = "Project" }, ToggleButtonIsChecked, "MainViewModel.UpdateTortetraProject")));
            settings.Children.Add(new TextBlock { Text = Strings.Ignore_Following, Margin = new Thickness(0, 5, 0, 0) });
            // One check box per option that ExchangeSettingsViewModel names with a Display attribute.
            foreach (var option in ExchangeSettingsViewModel.Options)
                settings.Children.Add(Bind(new CheckBox { Content = option.Display.GetName(), ToolTip = option.Display.GetDescription() },
                    ToggleButtonIsChecked, "ExchangeSettingsViewModel." + option.Property.Name));
            settings.Children.Add(Row(Strings.Actions,
                CommandButton(Strings.Export, "MainViewModel.ExportCommand"),
                CommandButton(Strings.Import, "MainViewModel.ImportCommand")));
            settings.Children.Add(Row(Strings.Mapping_Tables,
                CommandButton(Strings.Material_Mapping_Tables, "MainViewModel.MaterialMappingsCommand"),
                CommandButton(Strings.CrossSection_Mapping_Tables, "MainViewModel.CrossSectionMappingsCommand"),
                CommandButton(Strings.Parameter_Mapping, "MainViewModel.ParameterMappingsCommand")));

            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(settings);
            panel.Children.Add(SummaryPanel());
            Content = panel;
        }

        private static readonly DependencyProperty ToggleButtonIsChecked = System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty;

        /// <summary>
        /// The summary of a run: progress, counts per entity, status messages, Close and Open
        /// report (enabled once the run is over). Shown while IsProcessing.
        /// </summary>
        private static FrameworkElement SummaryPanel()
        {
            var summary = new StackPanel();
            Bind(summary, DataContextProperty, "MainViewModel.SummaryViewModel");
            var shown = new Border { Child = summary, Margin = new Thickness(0, 10, 0, 0) };
            Bind(shown, VisibilityProperty, "IsProcessing", new VisibilityConverter());
            summary.Children.Add(Bind(new TextBlock(), TextBlock.TextProperty, "ProgressText"));
            summary.Children.Add(Bind(new ProgressBar { Height = 16, Maximum = 100 }, System.Windows.Controls.Primitives.RangeBase.ValueProperty, "ProgressValue"));
            var grid = Bind(new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, Margin = new Thickness(0, 5, 0, 5) }, ItemsControl.ItemsSourceProperty, "Collection");
            // The columns that the summary names (their headers depend on export or import).
            summary.DataContextChanged += (sender, args) =>
            {
                grid.Columns.Clear();
                foreach (var column in (args.NewValue as SummaryViewModel)?.Columns ?? Enumerable.Empty<Column>())
                    grid.Columns.Add(new DataGridTextColumn { Header = column.HeaderName, Binding = new Binding(column.FieldName) });
            };
            summary.Children.Add(grid);
            summary.Children.Add(Bind(new ContentControl(), ContentProperty, "StatusWindow"));
            summary.Children.Add(Row(Strings.Summary,
                Bind(CommandButton(Strings.OpenReport, "OpenReportCommand"), IsEnabledProperty, "IsProcessing", new BooleanFlipConverter()),
                Bind(CommandButton(Strings.Close, "CloseCommand"), IsEnabledProperty, "IsProcessing", new BooleanFlipConverter())));
            return shown;
        }

        private static ComboBox Combo(string itemsPath, string selectedPath)
        {
            return Bind(Bind(new ComboBox { MinWidth = 150 }, ItemsControl.ItemsSourceProperty, itemsPath), ComboBox.SelectedItemProperty, selectedPath);
        }

        private static Button CommandButton(string text, string commandPath)
        {
            return Bind(new Button { Content = text, Margin = new Thickness(0, 0, 5, 0), Padding = new Thickness(5, 1, 5, 1) }, Button.CommandProperty, commandPath);
        }

        private static StackPanel Row(string label, params UIElement[] elements)
        {
            var row = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 3, 0, 3) };
            row.Children.Add(new TextBlock { Text = label, Width = 160, VerticalAlignment = VerticalAlignment.Center });
            foreach (var element in elements) row.Children.Add(element);
            return row;
        }

        private static T Bind<T>(T element, DependencyProperty property, string path, IValueConverter converter = null) where T : FrameworkElement
        {
            element.SetBinding(property, new Binding(path) { Converter = converter });
            return element;
        }
    }
}
