/*
 * Gives typed access to twenty named strings in the Resource1 resources: ten plain names, each
 * paired with an underscore-prefixed twin. A single ResourceManager is created on first use and
 * shared by all getters. Each getter looks its string up again on every access, with no caching
 * here.
 */
namespace Ralnelix.Tek.Core
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The alignment tables (Resource1.resx): the reference-line tables per rotation quadrant
    /// (Table0-3, ImportTable0-3; "_" for members whose nodes are reversed; the resx links the
    /// Data/Mappings/Alignments files the converter reads) and the analysis-line tables
    /// (HorizontalFlip, VerticalFlip).
    /// </summary>
    internal static class Resource1
    {
        private static ResourceManager resourceMan;
        /// <summary>
        /// This is never assigned in this class, so every lookup passes null and the manager
        /// resolves against the current thread's UI culture.
        /// </summary>
        private static CultureInfo resourceCulture = null;

        /// <summary>
        /// The base name must match the embedded resource name in this assembly, or the first
        /// lookup throws MissingManifestResourceException.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("Ralnelix.Tek.Core.Resource1", typeof(Resource1).Assembly));

        /// <summary>
        /// A key absent from the resources yields null rather than an exception, so callers see
        /// null and not an error.
        /// </summary>
        internal static string HorizontalFlip => ResourceManager.GetString("HorizontalFlip", resourceCulture);

        internal static string ImportTable0 => ResourceManager.GetString("ImportTable0", resourceCulture);

        internal static string ImportTable1 => ResourceManager.GetString("ImportTable1", resourceCulture);

        internal static string ImportTable2 => ResourceManager.GetString("ImportTable2", resourceCulture);

        internal static string ImportTable3 => ResourceManager.GetString("ImportTable3", resourceCulture);

        internal static string Table0 => ResourceManager.GetString("Table0", resourceCulture);

        internal static string Table1 => ResourceManager.GetString("Table1", resourceCulture);

        internal static string Table2 => ResourceManager.GetString("Table2", resourceCulture);

        internal static string Table3 => ResourceManager.GetString("Table3", resourceCulture);

        internal static string VerticalFlip => ResourceManager.GetString("VerticalFlip", resourceCulture);

        /// <summary>
        /// Each getter from here on reads the underscore-prefixed twin of a getter above. Using the
        /// other name of a pair in a caller picks the other table.
        /// </summary>
        internal static string _HorizontalFlip => ResourceManager.GetString("_HorizontalFlip", resourceCulture);

        internal static string _ImportTable0 => ResourceManager.GetString("_ImportTable0", resourceCulture);

        internal static string _ImportTable1 => ResourceManager.GetString("_ImportTable1", resourceCulture);

        internal static string _ImportTable2 => ResourceManager.GetString("_ImportTable2", resourceCulture);

        internal static string _ImportTable3 => ResourceManager.GetString("_ImportTable3", resourceCulture);

        internal static string _Table0 => ResourceManager.GetString("_Table0", resourceCulture);

        internal static string _Table1 => ResourceManager.GetString("_Table1", resourceCulture);

        internal static string _Table2 => ResourceManager.GetString("_Table2", resourceCulture);

        internal static string _Table3 => ResourceManager.GetString("_Table3", resourceCulture);

        internal static string _VerticalFlip => ResourceManager.GetString("_VerticalFlip", resourceCulture);
    }
}
