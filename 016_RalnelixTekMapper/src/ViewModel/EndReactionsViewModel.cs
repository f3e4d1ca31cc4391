using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Mapper.View;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    /// <summary>
    /// The end reactions dialog: the user picks a result kind (load case, load combination or
    /// result class) and one of its results; OK stores the pick in the exchange settings.
    /// </summary>
    public class EndReactionsViewModel : BindableBase
    {
        private string _selectedReactionType;
        private string _selectedResult;

        public EventHandler CloseWindow = (sender, args) => { };

        public EndReactionsViewModel(Dictionary<string, List<string>> endReactions, ExchangeSettings exchangeSettings)
        {
            EndReactions = endReactions;
            ExchangeSettings = exchangeSettings;
            OkCommand = new DelegateCommand(OnOk, false);
            CancelCommand = new DelegateCommand(() => CloseWindow?.Invoke(this, EventArgs.Empty), false);
            // The previous pick is offered again when the file still has it.
            SelectedReactionType = endReactions.ContainsKey(exchangeSettings.EndReactionType ?? string.Empty)
                ? exchangeSettings.EndReactionType
                : endReactions.Keys.FirstOrDefault();
        }

        public Dictionary<string, List<string>> EndReactions { get; }
        public ExchangeSettings ExchangeSettings { get; }
        public List<string> ReactionTypes => EndReactions.Keys.ToList();
        public List<string> Results => _selectedReactionType != null ? EndReactions[_selectedReactionType] : new List<string>();
        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; }

        public string SelectedReactionType
        {
            get { return _selectedReactionType; }
            set
            {
                _selectedReactionType = value;
                RaisePropertyChanged(() => SelectedReactionType);
                RaisePropertyChanged(() => Results);
                SelectedResult = Results.Contains(ExchangeSettings.SelectedResults) ? ExchangeSettings.SelectedResults : Results.FirstOrDefault();
            }
        }

        public string SelectedResult
        {
            get { return _selectedResult; }
            set
            {
                _selectedResult = value;
                RaisePropertyChanged(() => SelectedResult);
            }
        }

        /// <summary>
        /// Shows the dialog; without a running WPF application the settings stay as they are.
        /// </summary>
        public void SetEndReaction()
        {
            ViewParts.ShowModal<EndReactionsWindow>(this, close => CloseWindow += (sender, args) => close());
        }

        private void OnOk()
        {
            ExchangeSettings.EndReactionType = SelectedReactionType;
            ExchangeSettings.SelectedResults = SelectedResult;
            CloseWindow?.Invoke(this, EventArgs.Empty);
        }
    }
}
