namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Ralnelix.Structural.DataExchange.FileDefinition.Table;
    using Ralnelix.Structural.ModelData;

    /// <summary>
    /// Matches the tables of a read file to the definition document. Column numbers of the coded
    /// maps are re-mapped by column name: first by the table's own header ("h"), then through the
    /// file's definition table (name, property id in the built-in definition, "x" in the file's
    /// definition). Where a table or column is found in neither, the coded numbers stand.
    /// </summary>
    public class DefinitionFileAdjuster
    {
        private readonly string _defFile;
        private readonly XElement _defaultDefinition;
        private IDictionary<string, XElement> _defaultTables;
        private XNamespace _defaultNameSpace;

        private DefinitionFileAdjuster(string defFile)
        {
            _defFile = defFile;
            // A configured definition file wins; otherwise the built-in definition resource.
            _defaultDefinition = !string.IsNullOrEmpty(defFile) && File.Exists(defFile)
                ? XDocument.Load(defFile).Root
                : XDocument.Parse(Resources.DefinitionFile).Root;
        }

        public static DefinitionFileAdjuster Instance { get; private set; }

        /// <summary>
        /// Makes the instance for this definition file; the current one is kept when the file is
        /// the same.
        /// </summary>
        public static void Init(string defFile)
        {
            if (Instance == null || Instance._defFile != defFile)
                Instance = new DefinitionFileAdjuster(defFile);
        }

        /// <summary>
        /// The definition document of a file: the file named by its "def uri" (beside the file, else
        /// "&lt;file&gt;.def"), or the definition embedded in it.
        /// </summary>
        public XElement GetDefFileDoc(string filePath, XDocument projectDoc, XNamespace nameSpace, IXmlConstants xmlConstants)
        {
            var defElement = projectDoc?.Root?.Descendants(nameSpace + xmlConstants.DefElement).FirstOrDefault();
            if (defElement == null)
                return projectDoc?.Root?.Descendants().FirstOrDefault(x => x.Name.LocalName.Equals(xmlConstants.DefProjectElement));

            var uri = defElement.Attributes(xmlConstants.UriAttribute).FirstOrDefault()?.Value;
            var dir = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(uri) || dir == null)
                return null;

            var path = Path.Combine(dir, uri);
            if (!File.Exists(path))
                path = Path.Combine(dir, Path.GetFileName(filePath) + ".def");
            return File.Exists(path) ? XDocument.Load(path).Root : null;
        }

        /// <summary>
        /// The definition tables keyed "container progid-table progid"; the first of a key wins.
        /// </summary>
        public IDictionary<string, XElement> GetTablesInDefinitionFile(XElement defFileDoc, IXmlConstants xmlConstants, out XNamespace defFileNameSpace)
        {
            var tables = new Dictionary<string, XElement>();
            defFileNameSpace = defFileDoc?.GetDefaultNamespace() ?? XNamespace.None;
            if (defFileDoc == null)
                return tables;

            foreach (var defContainer in defFileDoc.Descendants(defFileNameSpace + xmlConstants.DefContainerElement))
            {
                var containerProgId = defContainer.Attributes(xmlConstants.DefProgIdAttribute).FirstOrDefault()?.Value;
                var defTable = defContainer.Descendants(defFileNameSpace + xmlConstants.DefTableElement).FirstOrDefault();
                var tableProgId = defTable?.Attributes(xmlConstants.DefProgIdAttribute).FirstOrDefault()?.Value;
                var key = containerProgId + "-" + tableProgId;
                if (string.IsNullOrEmpty(tableProgId) || tables.ContainsKey(key))
                    continue;
                tables.Add(key, defTable);
            }

            return tables;
        }

        /// <summary>
        /// Re-maps the column numbers of the reader's table.
        /// </summary>
        public void AdjustParamIdentifiers<T>(TableReader<T> tableReader, string container, XElement tableElement,
            XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace, IXmlConstants xmlConstants)
            where T : ProjectObjectBase, new()
        {
            var parameters = tableReader.Table.Params;
            if (parameters == null)
                return;

            var expected = parameters.GroupBy(x => x.ParamName)
                .ToDictionary(x => x.Key, x => new[] { x.First().ParamId });
            var adjusted = AdjustParamIdentifiers(tableElement, container, nameSpace, defTableElement, defFileNameSpace,
                expected, xmlConstants);
            foreach (var param in parameters)
                param.ParamId = adjusted[param.ParamName].First();
        }

        /// <summary>
        /// Returns the column numbers of each expected column name.
        /// </summary>
        public Dictionary<string, int[]> AdjustParamIdentifiers(XElement tableElement, string container, XNamespace nameSpace,
            XContainer defTableElement, XNamespace defFileNameSpace, Dictionary<string, int[]> expectedHeaders,
            IXmlConstants xmlConstants)
        {
            var result = expectedHeaders.ToDictionary(x => x.Key, x => x.Value);
            if (tableElement == null)
                return result;

            // The table's own header: "h3 t='Coord X'" puts the column "Coord X" in p3.
            var header = tableElement.Elements(nameSpace + xmlConstants.HeaderElement).FirstOrDefault();
            var headerColumns = (header?.Elements() ?? Enumerable.Empty<XElement>())
                .Select(x => new
                {
                    name = x.Attributes(xmlConstants.EnumTypeElement).FirstOrDefault()?.Value?.Trim().ToLowerInvariant(),
                    id = x.Name.LocalName.Substring(xmlConstants.HeaderElement.Length)
                })
                .Where(x => x.name != null && int.TryParse(x.id, out _))
                .GroupBy(x => x.name)
                .ToDictionary(x => x.Key, x => x.Select(h => int.Parse(h.id)).ToArray());

            // Through the definitions: name -> property id (built-in) -> column "x" (the file's).
            var tableType = tableElement.Attributes(xmlConstants.EnumTypeElement).FirstOrDefault()?.Value;
            var defaultTable = GetDefaultTable(container + "-" + tableType, xmlConstants);
            var idByName = GetProperties(defaultTable, _defaultNameSpace, xmlConstants, true);
            var columnById = GetProperties(defTableElement, defFileNameSpace, xmlConstants, false);

            foreach (var expected in expectedHeaders)
            {
                var name = expected.Key.Trim().ToLowerInvariant();
                if (headerColumns.TryGetValue(name, out var columns))
                    result[expected.Key] = columns;
                else if (idByName.TryGetValue(name, out var id) && columnById.TryGetValue(id, out var column)
                         && int.TryParse(column, out var x))
                    result[expected.Key] = new[] { x };
            }

            return result;
        }

        private XElement GetDefaultTable(string key, IXmlConstants xmlConstants)
        {
            if (_defaultTables == null)
                _defaultTables = GetTablesInDefinitionFile(_defaultDefinition, xmlConstants, out _defaultNameSpace);
            return _defaultTables.TryGetValue(key, out var table) ? table : null;
        }

        /// <summary>
        /// The direct properties of a definition table: by lower-case name the property id, or by
        /// property id the column ("x").
        /// </summary>
        private static Dictionary<string, string> GetProperties(XContainer defTable, XNamespace defNameSpace,
            IXmlConstants xmlConstants, bool byName)
        {
            return (defTable?.Elements((defNameSpace ?? XNamespace.None) + xmlConstants.DefPropertyElement) ?? Enumerable.Empty<XElement>())
                .Select(x => new
                {
                    key = byName
                        ? x.Attributes(xmlConstants.DefPropertyNameAttribute).FirstOrDefault()?.Value?.Trim().ToLowerInvariant()
                        : x.Attributes("id").FirstOrDefault()?.Value?.ToLowerInvariant(),
                    value = byName
                        ? x.Attributes("id").FirstOrDefault()?.Value?.ToLowerInvariant()
                        : x.Attributes(xmlConstants.DefPropertyIdAttribute).FirstOrDefault()?.Value
                })
                .Where(x => x.key != null && x.value != null)
                .GroupBy(x => x.key)
                .ToDictionary(x => x.Key, x => x.First().value);
        }
    }
}
