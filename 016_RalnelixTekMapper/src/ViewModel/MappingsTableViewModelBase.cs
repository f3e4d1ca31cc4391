using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Ralnelix.Tek.Mapper.View;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    /// <summary>
    /// Base of the mapping table windows (Mapping Tables menu): the user's own mappings, which can
    /// be deleted and saved back, beside the shipped general mappings, which are read-only.
    /// </summary>
    public abstract class MappingsTableViewModelBase<TMapping> : BindableBase where TMapping : class
    {
        private TMapping _selectedMapping;

        public EventHandler CloseWindow = (sender, args) => { };

        protected MappingsTableViewModelBase()
        {
            DeleteCommand = new DelegateCommand(OnDelete, false);
            SaveCommand = new DelegateCommand(OnSave, false);
            CancelCommand = new DelegateCommand(() => CloseWindow?.Invoke(this, EventArgs.Empty), false);
        }

        public abstract string Title { get; }
        public ObservableCollection<TMapping> UserMappings { get; protected set; }
        public List<TMapping> GeneralMappings { get; protected set; }
        public ICommand DeleteCommand { get; }
        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        public TMapping SelectedMapping
        {
            get { return _selectedMapping; }
            set
            {
                _selectedMapping = value;
                RaisePropertyChanged(() => SelectedMapping);
            }
        }

        /// <summary>
        /// Shows the table as a modal window; without a running WPF application nothing is shown.
        /// </summary>
        public void ShowWindow()
        {
            ViewParts.ShowModal<MappingsTableWindow>(this, close => CloseWindow += (sender, args) => close());
        }

        protected abstract void SaveMappings(List<TMapping> mappings);

        private void OnDelete()
        {
            if (SelectedMapping != null)
            {
                UserMappings.Remove(SelectedMapping);
            }
        }

        private void OnSave()
        {
            SaveMappings(UserMappings.ToList());
            CloseWindow?.Invoke(this, EventArgs.Empty);
        }
    }
}
