namespace Ralnelix.Tek.Mapper
{
    using System.Collections.Generic;

    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Mapper.ViewModel;

    using Resources;

    /// <summary>
    /// Shows the dialog for choosing which member end reactions to transfer and logs the choice.
    /// </summary>
    public class EndReactions : IEndReactions
    {
        #region Constructor
        public EndReactions(IComponentProvider componentProvider)
        {
            this.ComponentProvider = componentProvider;
            this.SettingsProvider = componentProvider.Resolve<ISettingsProvider>();
            this.StatusReporterService = componentProvider.Resolve<IStatusReporterService>();
        }

        #endregion

        #region IEndReactions implementation
        /// <summary>
        /// Gets or sets the settings provider.
        /// </summary>
        public ISettingsProvider SettingsProvider { get; set; }

        /// <summary>
        /// Gets or sets the component provider.
        /// </summary>
        public IComponentProvider ComponentProvider { get; set; }

        /// <summary>
        /// Gets or sets the status reporter service.
        /// </summary>
        public IStatusReporterService StatusReporterService { get; set; }

        /// <summary>
        /// Show dialog to set the end reaction type.
        /// </summary>
        /// <param name="endReactions">
        /// All end reaction types.
        /// </param>
        public void ShowEndReactions(Dictionary<string, List<string>> endReactions)
        {
            // When the settings say end reactions are ignored, no dialog is shown and nothing is
            // logged.
            if (this.SettingsProvider.ExchangeSettings.IgnoreEndReactions)
            {
                return;
            }

            var viewModel = new EndReactionsViewModel(endReactions, this.SettingsProvider.ExchangeSettings);
            viewModel.SetEndReaction();
            // The choice is logged only when a reaction type or selected results ended up set
            // after the dialog.
            if (!string.IsNullOrEmpty(this.SettingsProvider.ExchangeSettings.EndReactionType) || !string.IsNullOrEmpty(this.SettingsProvider.ExchangeSettings.SelectedResults))
            {
                this.StatusReporterService.ReportStatus(string.Format(Resources.Selected_end_reactions_log, this.SettingsProvider.ExchangeSettings.EndReactionType, this.SettingsProvider.ExchangeSettings.SelectedResults));
            }
        }
        #endregion
    }
}
