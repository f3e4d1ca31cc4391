using System.Collections.Generic;
using System.Linq;
using Ralnelix.Tek.Application.View;
using Ralnelix.Tek.Interfaces;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Application.ViewModel
{
    /// <summary>
    /// Lets the user pick which of the CAD model's analysis models an export takes.
    /// </summary>
    public class AnalysisModelSelectorViewModel : BindableBase
    {
        public AnalysisModelSelectorViewModel(ICollection<string> analysisModels, ExchangeSettings exchangeSettings)
        {
            AnalysisModels = analysisModels;
            ExchangeSettings = exchangeSettings;
            // The model of the last export is offered first when the CAD model still has it.
            _selectedAnalysisModel = analysisModels.FirstOrDefault(x => x == exchangeSettings.AnalysisModelName) ?? analysisModels.FirstOrDefault();
        }

        public ICollection<string> AnalysisModels { get; }

        private ExchangeSettings ExchangeSettings { get; }

        private string _selectedAnalysisModel;
        public string SelectedAnalysisModel
        {
            get => _selectedAnalysisModel;
            set
            {
                _selectedAnalysisModel = value;
                RaisePropertyChanged(() => SelectedAnalysisModel);
            }
        }

        /// <summary>
        /// Shows the selector; OK sets the chosen model as AnalysisModelName, cancelling sets it
        /// empty, which stops the export.
        /// </summary>
        public void SetAnalysisModelForExport()
        {
            var view = new AnalysisModelSelectorView { DataContext = this, Owner = System.Windows.Application.Current?.MainWindow };
            ExchangeSettings.AnalysisModelName = view.ShowDialog() == true ? SelectedAnalysisModel ?? string.Empty : string.Empty;
        }
    }
}
