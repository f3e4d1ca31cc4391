using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Ralnelix.Tek.Interfaces;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    /// <summary>
    /// Base of the four mapper view models that MapperWindow shows: the Save, Cancel and Sort
    /// commands of the window, the Saved/Cancelled events that close it, and the services the
    /// mappers use.
    /// </summary>
    public abstract class MapperViewModelBase<T> : BindableBase
    {
        private ICommand _saveCommand;
        private ICommand _cancelCommand;
        private ICommand _sortCommand;

        protected MapperViewModelBase(IComponentProvider componentProvider)
        {
            ComponentProvider = componentProvider;
            DialogService = componentProvider.Resolve<IDialogService>();
            StatusReporter = componentProvider.Resolve<IStatusReporterService>();
        }

        public event EventHandler Saved;
        public event EventHandler Cancelled;

        public abstract string Title { get; }

        public IComponentProvider ComponentProvider { get; protected set; }
        public IDialogService DialogService { get; set; }
        public IStatusReporterService StatusReporter { get; set; }

        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(() => OnSave(), false));
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(OnCancel, false));

        /// <summary>
        /// The command parameter is the column id of the clicked header ("1", "2", ...).
        /// </summary>
        public ICommand SortCommand => _sortCommand ?? (_sortCommand = new DelegateCommand<string>(OnSort, false));

        /// <summary>
        /// Decides whether the window is needed; a mapper that needs none applies its mappings
        /// itself.
        /// </summary>
        public abstract bool ShouldShowMapperView();

        protected abstract void OnSave(bool saveUserMappings = true);
        protected abstract void OnCancel();
        protected abstract void OnSort(string columnId);

        /// <summary>
        /// Sorts the view by one property; sorting again by the same property turns the order
        /// round.
        /// </summary>
        protected void Sort(ICollectionView view, string propertyName)
        {
            var current = view.SortDescriptions.FirstOrDefault(x => x.PropertyName == propertyName);
            var direction = view.SortDescriptions.Count > 0 && current.PropertyName == propertyName && current.Direction == ListSortDirection.Ascending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;

            using (view.DeferRefresh())
            {
                view.SortDescriptions.Clear();
                view.SortDescriptions.Add(new SortDescription(propertyName, direction));
            }
        }

        protected void RaiseSaved()
        {
            Saved?.Invoke(this, EventArgs.Empty);
        }

        protected void RaiseCancelled()
        {
            Cancelled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes one mapping line to the log: the label of the source side, the source name and
        /// the name it is mapped to.
        /// </summary>
        protected void LogMappingStatus(string label, string sourceName, string targetName)
        {
            StatusReporter?.LogStatus($"{label} {sourceName} \u2B9E {targetName}");
        }
    }
}
