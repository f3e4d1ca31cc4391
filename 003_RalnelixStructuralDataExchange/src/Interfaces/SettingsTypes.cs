namespace Ralnelix.Structural.DataExchange.Interfaces
{
    // Placeholders that let ISettingsProvider compile in this part; nothing here reads them. They go
    // with ISettingsProvider when it moves to Ralnelix.Tek.Interfaces, which holds the real types.
    public class ExchangeSettings
    {
    }

    public class ProjectSettings
    {
    }
}
