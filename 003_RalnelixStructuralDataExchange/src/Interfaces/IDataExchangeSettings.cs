/*
 * Settings that an exchange run reads and sets: national code, product version, definition file,
 * templates folder and project flags, plus methods that resolve the interop assemblies, TDX and
 * national codes file paths.
 */
using Ralnelix.Structural.DataExchange.Enums;

namespace Ralnelix.Structural.DataExchange.Interfaces
{
    public interface IDataExchangeSettings
    {
        bool CreateNewProject { get; set; }
        NationalCode NationalCode { get; set; }
        ProductVersion ProductVersion { get; set; }
        string DefinitionFile { get; set; }
        string TemplatesFolder { get; set; }

        bool IsScaffoldProject { get; set; }

        string GetInteropAssembliesPath();
        string GetTdxFile();
        string GetNationalCodesFile();
    }
}
