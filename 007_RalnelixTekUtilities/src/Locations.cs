using System;
using System.IO;

namespace Ralnelix.Tek.Utilities
{
    /// <summary>
    /// Every folder and file the CAD link reads or writes, all under one base folder: BasePath when
    /// set, else the folder named by the environment variable RALNELIX_TEK_HOME, else the folder of
    /// the main code. Shipped data lies under "Data", the user's own files under "User".
    /// </summary>
    public static class Locations
    {
        private const string BasePathVariable = "RALNELIX_TEK_HOME";

        /// <summary>
        /// The setting that points the base folder elsewhere (null: environment variable or the
        /// main code's folder).
        /// </summary>
        public static string BasePath { get; set; }

        private static string GetBasePath()
        {
            if (!string.IsNullOrEmpty(BasePath))
                return BasePath;
            var fromEnvironment = Environment.GetEnvironmentVariable(BasePathVariable);
            return !string.IsNullOrEmpty(fromEnvironment)
                ? fromEnvironment
                : Path.GetDirectoryName(typeof(Locations).Assembly.Location);
        }

        private static string Data(params string[] parts) => Path.Combine(GetBasePath(), "Data", Path.Combine(parts));

        /// <summary>
        /// The user's folder (settings, logs); created when missing.
        /// </summary>
        public static string GetLocalAppDataBasePath()
        {
            var path = Path.Combine(GetBasePath(), "User");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Base of the mapping data (material and section mappings, profile library, section
        /// families, alignment tables).
        /// </summary>
        public static string GetMappingFilesBasePath() => Data("Mappings");

        public static string GetMaterialMappingDirectory() => Data("Mappings", "Materials");

        public static string GetUserMaterialMappingFile() => Path.Combine(GetMaterialMappingDirectory(), "UserMaterialMapping.xml");

        public static string GetSectionMappingDirectory() => Data("Mappings", "Sections");

        public static string GetUserSectionMappingFile() => Path.Combine(GetSectionMappingDirectory(), "UserSectionMapping.xml");

        public static string GetTortetraProfileLibraryXmlFile() => Data("Mappings", "ProfileLibrary.xml");

        public static string GetSectionFamilyMappingsFile() => Data("Mappings", "SectionFamilies.txt");

        public static string GetCrossSectionImagesLocation() => Data("Images");

        public static string GetNationalCodesFile() => Data("NationalCodes.xml");

        public static string GetTdxFolder() => Data("Tdx");

        /// <summary>
        /// The definition the analysis program exports a model with; GetResultTDXFile also takes
        /// the results.
        /// </summary>
        public static string GetTDXFile() => Path.Combine(GetTdxFolder(), "Model.tdx");

        public static string GetResultTDXFile() => Path.Combine(GetTdxFolder(), "ModelWithResults.tdx");

        /// <summary>
        /// The analysis project templates of one program version.
        /// </summary>
        public static string GetTortetraTemplatesFolder(string version) => Data("Templates", version ?? "");

        /// <summary>
        /// The folder of the command-line bridge (its x86 and x64 builds below it).
        /// </summary>
        public static string GetTortetraInteropAssembliesPath() => Path.Combine(GetBasePath(), "Interop");
    }
}
