/*
 * Maps one exchange file format, fixed at construction, to its XML name set and to its table
 * reader and writer types. The constructor picks the names once, and both factory methods test
 * FileFormat again on every call. Any format other than Ralnelix gets the Tortetra types.
 */
namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    using System.Xml.Linq;
    using Ralnelix.Structural.DataExchange.Enums;
    using Ralnelix.Structural.DataExchange.FileDefinition.Table;
    using Ralnelix.Structural.DataExchange.FileDefinition.Table.Ralnelix;
    using Ralnelix.Structural.DataExchange.FileDefinition.Table.Tortetra;
    using Ralnelix.Structural.ModelData;

    /// <summary>
    /// Picks the XML names, table reader and table writer of one exchange file format.
    /// </summary>
    public class DataConversionSettings
    {
        public DataConversionSettings(ExchangeFileFormat fileFormat)
        {
            FileFormat = fileFormat;
            XmlConstants = fileFormat == ExchangeFileFormat.Ralnelix
                ? (IXmlConstants)new RalnelixXmlConstants()
                : new TortetraXmlConstants();
        }

        public ExchangeFileFormat FileFormat { get; }

        public IXmlConstants XmlConstants { get; }

        public TableReader<T> GetTableReader<T>(XNamespace nameSpace, Project project, Table<T> table)
            where T : ProjectObjectBase, new()
        {
            // Each call builds a new reader bound to the given table, namespace and project, and
            // nothing is cached here.
            return FileFormat == ExchangeFileFormat.Ralnelix
                ? (TableReader<T>)new RalnelixTableReader<T>(table, nameSpace, project)
                : new TortetraTableReader<T>(table, nameSpace, project);
        }

        /// <summary>
        /// This method has no new() constraint, unlike the reader, so writers can be made for row
        /// types that cannot be constructed.
        /// </summary>
        public TableWriter<T> GetTableWriter<T>(Table<T> table) where T : ProjectObjectBase
        {
            return FileFormat == ExchangeFileFormat.Ralnelix
                ? (TableWriter<T>)new RalnelixTableWriter<T>(table)
                : new TortetraTableWriter<T>(table);
        }
    }
}
