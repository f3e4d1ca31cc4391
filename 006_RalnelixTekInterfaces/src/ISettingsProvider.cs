namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// class used to store or fetch data exchange settings; used in case product is not able to save extra data in its project file, e.g. Tortetra
    /// </summary>
    public interface ISettingsProvider
    {
        //Settings

        /// <summary>
        /// Gets the settings related to the Direct/File exchange
        /// </summary>
        ExchangeSettings ExchangeSettings { get; }
        /// <summary>
        /// Gets the settings related to the project which will be sent as FEM or from FEM
        /// </summary>
        ProjectSettings ProjectSettings { get; }
        /// <summary>
        /// Persists both settings objects.
        /// </summary>
        void SaveSettings();

        //Registry

        void SaveToRegistry(string key, string value);

        /// <summary>
        /// Reads back a value stored by name with SaveToRegistry.
        /// </summary>
        string GetFromRegistry(string name);
    }
}
