/*
 * Backs a summary table that counts, per entity type, how many objects were exported or imported,
 * failed or ignored during one run, with a Total row kept last. The constructor subscribes to the
 * notification service. Each notification is mapped to a display name and counted on that entity's
 * row, which is created on first sight and inserted just above Total; it is then counted again on
 * Total. Progress events update the progress text and bar value. UnInitialize removes the
 * service's handlers, which otherwise keep this instance reachable and counting.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Application.ViewModel
{
    public class SummaryViewModel : BindableBase
    {
        #region Properties

        /// <summary>
        /// Both events start with an empty handler, so raising them works with no subscribers.
        /// </summary>
        public event EventHandler Closed = (sender, args) => { };
        public event EventHandler ReportRequested= (sender, args) => { };

        public ObservableCollection<TeklaEntityViewModel> TeklaEntities { get; set; } = new ObservableCollection<TeklaEntityViewModel>();

        #endregion

        #region Constructor

        public SummaryViewModel(IComponentProvider componentProvider, ActionType action)
        {
            ComponentProvider = componentProvider;
            CloseCommand = new DelegateCommand(OnClose);
            OpenReportCommand = new DelegateCommand(OnOpenReport);
            // Set before the subscriptions, so the view starts in its busy state.
            IsProcessing = true;
            NotificationService = ComponentProvider.Resolve<INotificationService>();
            NotificationService.NotificationReceived += OnNotificationReceived;
            NotificationService.ProgressChanged += OnProgressChanged;
            InitializeCollections(action);
        }

        #endregion

        #region Commands

        public ICommand CloseCommand { get; set; }
        public ICommand OpenReportCommand { get; set; }

        #endregion

        #region Models

        /// <summary>
        /// Resolved from the provider on each access.
        /// </summary>
        public FrameworkElement StatusWindow => ComponentProvider.Resolve<IStatusReporterService>().StatusReporterViewElement;
        public ObservableCollection<Column> Columns { get; private set; }
        public ActionType ActionType { get; set; }
        public ICollectionView Collection { get; set; }

        #endregion

        #region Data

        private IComponentProvider ComponentProvider { get; }
        private INotificationService NotificationService { get; }

        private bool _isProcessing;
        public bool IsProcessing
        {
            get => _isProcessing;
            set
            {
                _isProcessing = value;
                RaisePropertyChanged(() => IsProcessing);
            }
        }

        private string _progressText;
        public string ProgressText
        {
            get => _progressText;
            set
            {
                _progressText = value;
                RaisePropertyChanged(() => ProgressText);
            }
        }

        private double _progressValue;
        public double ProgressValue
        {
            get => _progressValue;
            set
            {
                _progressValue = value;
                RaisePropertyChanged(() => ProgressValue);
            }
        }

        #endregion

        #region Methods

        public void OnClose()
        {
            Closed?.Invoke(this, null);
        }

        public void UnInitialize()
        {
            NotificationService.NotificationReceived -= OnNotificationReceived;
            NotificationService.ProgressChanged -= OnProgressChanged;
        }

        private void OnOpenReport()
        {
            // Raised with a null sender and null args.
            ReportRequested?.Invoke(null,null);
        }

        private TeklaEntityViewModel TotalEntities { get; set; }
        private void InitializeCollections(ActionType action)
        {
            ActionType = action;
            // Total is the first row added, and every later row is inserted before the last
            // position, so Total stays at the end.
            TotalEntities = new TeklaEntityViewModel(ComponentProvider)
            {
                EntityName = Resources.Resources.Total,
                ExportedCount = 0,
                FailedCount = 0,
                IgnoredCount = 0,
                IsSummary = true
            };

            TeklaEntities.Add(TotalEntities);

            // The default view is shared by every binding to this collection, so sorting or
            // grouping set on it shows everywhere.
            Collection = CollectionViewSource.GetDefaultView(TeklaEntities);


            // Only Export labels the count column Exported; any other action shows Imported.
            string exportedText = action == ActionType.Export
                ? Resources.Resources.Exported
                : Resources.Resources.Imported;

            // FieldName values name TeklaEntityViewModel properties, so they must change together
            // with those properties.
            Columns = new ObservableCollection<Column>
            {
                new Column() { HeaderName = Resources.Resources.EntityName, FieldName = "EntityName" },
                new Column() { HeaderName = exportedText, FieldName = "ExportedCount" },
                new Column() { HeaderName = Resources.Resources.Failed, FieldName = "FailedCount" },
                new Column() { HeaderName = Resources.Resources.Ignored, FieldName = "IgnoredCount" }
            };
        }

        private void OnNotificationReceived(object o, NotificationDataArgs args)
        {
            if (args == null) return;
            // Rows are keyed by display name, so object types that share a display name share a
            // row.
            string entityName = EntityNameToDisplayNameConverter.GetDisplayNameForEntity(args.ObjectType);
            TeklaEntityViewModel teklaEntityVm = TeklaEntities.FirstOrDefault(x => x.EntityName.Equals(entityName));
            if (teklaEntityVm != null)
            {
                teklaEntityVm.Increment(args.Result);
            }
            else
            {
                // The index is taken before the dispatch. With only Total present, Count is 1, so
                // the new row goes to index 0, just above Total.
                var index = TeklaEntities.Count - 1;
                var current = System.Windows.Application.Current;
                var model = new TeklaEntityViewModel(ComponentProvider)
                {
                    EntityName = entityName,
                    IgnoredCount = args.Result != null ? 0 : 1,
                    ExportedCount = args.Result == true ? 1 : 0,
                    FailedCount = args.Result == false ? 1 : 0
                };
                // The insert is run synchronously on the UI thread because the collection feeds
                // the view; without an Application it is done in place.
                if (current != null)
                    current.Dispatcher.Invoke(() =>
                    {
                        TeklaEntities.Insert(index, model);
                    });
                else
                {
                    TeklaEntities.Insert(index, model);
                }
            }

            // Every notification reaches Total, whether its row was new or already existed.
            TotalEntities.Increment(args.Result);
        }

        private void OnProgressChanged(object sender, ProgressInfoArgs args)
        {
            if (args == null) return;
            ProgressText = args.Description;
            // A negative progress such as -1 updates only the text and leaves the bar where it
            // was.
            if (args.Progress >= 0) ProgressValue = args.Progress;
        }

        #endregion
    }

    /// <summary>
    /// One table row; its counts can be set outright or bumped through Increment.
    /// </summary>
    public class TeklaEntityViewModel : BindableBase
    {
        public TeklaEntityViewModel(IComponentProvider componentProvider)
        {
        }

        public bool IsSummary { get; set; }

        private string _entityName;
        public string EntityName
        {
            get => _entityName;
            set
            {
                _entityName = value;
                RaisePropertyChanged(() => EntityName);
            }
        }

        private int _exportedCount;
        public int ExportedCount
        {
            get => _exportedCount;
            set
            {
                _exportedCount = value;
                RaisePropertyChanged(() => ExportedCount);
            }
        }

        private int _ignoredCount;
        public int IgnoredCount
        {
            get => _ignoredCount;
            set
            {
                _ignoredCount = value;
                RaisePropertyChanged(() => IgnoredCount);
            }
        }
        private int _failedCount;

        public int FailedCount
        {
            get => _failedCount;
            set
            {
                _failedCount = value;
                RaisePropertyChanged(() => FailedCount);
            }
        }


        /// <summary>
        /// Bumps the backing field and raises a change only for the one count affected: null adds
        /// an ignored, true an exported, false a failed.
        /// </summary>
        public void Increment(bool? success)
        {
            if (success == null)
            {
                _ignoredCount++;
                RaisePropertyChanged(() => IgnoredCount);
            }
            else if (success == true)
            {
                _exportedCount++;
                RaisePropertyChanged(() => ExportedCount);
            }
            else
            {
                _failedCount++;
                RaisePropertyChanged(() => FailedCount);
            }
        }
    }
}
