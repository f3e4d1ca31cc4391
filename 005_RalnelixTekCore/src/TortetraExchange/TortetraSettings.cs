/*
 * Gathers the settings that the exchange file writer and reader need. The constructor reads the
 * project, national code and version choices from the resolved ISettingsProvider once, and the
 * file paths are looked up in Locations on each call.
 */
namespace Ralnelix.Tek.Utilities
{
    using Ralnelix.Structural.DataExchange.Enums;
    using Ralnelix.Structural.DataExchange.Interfaces;
    using Ralnelix.Tek.Interfaces;

    /// <summary>
    /// The exchange file writer's and reader's settings, taken from the user's exchange settings
    /// when created; the files and folders come from Locations.
    /// </summary>
    public class TortetraSettings : IDataExchangeSettings
    {
        public TortetraSettings(IComponentProvider componentProvider)
        {
            var exchangeSettings = componentProvider.Resolve<ISettingsProvider>().ExchangeSettings;
            CreateNewProject = exchangeSettings.CreateNewTortetraProject;
            NationalCode = exchangeSettings.NationalCode;
            // A null TortetraVersion leaves Version null here and passes null to the templates
            // folder lookup.
            ProductVersion = new ProductVersion { Version = exchangeSettings.TortetraVersion?.Version };
            TemplatesFolder = Locations.GetTortetraTemplatesFolder(exchangeSettings.TortetraVersion?.Version);
        }

        public bool CreateNewProject { get; set; }

        public NationalCode NationalCode { get; set; }

        public ProductVersion ProductVersion { get; set; }

        /// <summary>
        /// The constructor does not set DefinitionFile or IsScaffoldProject, so they stay null and
        /// false until a caller sets them.
        /// </summary>
        public string DefinitionFile { get; set; }

        public string TemplatesFolder { get; set; }

        public bool IsScaffoldProject { get; set; }

        public string GetInteropAssembliesPath() => Locations.GetTortetraInteropAssembliesPath();

        public string GetTdxFile() => Locations.GetTDXFile();

        public string GetNationalCodesFile() => Locations.GetNationalCodesFile();
    }
}
