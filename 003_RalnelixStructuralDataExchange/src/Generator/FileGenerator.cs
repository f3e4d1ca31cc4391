/*
 * Builds an XML exchange file from a Project and saves it to the given path. A subclass supplies
 * the root element and the list of parameter definitions. The shared writer then appends material
 * groups, then cross-section groups, then whatever each definition returns. Subclasses must assign
 * DataConversionSettings and fill Definitions before GenerateFile runs, because every XML name
 * comes from those settings and the writer iterates Definitions. Two helpers serve subclasses: one
 * builds a project header record from model counts and settings, the other returns the root of a
 * definition document read from settings or from an embedded resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions;
using Ralnelix.Structural.DataExchange.FileDefinition;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.Generator
{
    /// <summary>
    /// Output order is fixed here; subclasses choose only the format, the definition list and the
    /// root element.
    /// </summary>
    public abstract class FileGenerator : IFileGenerator
    {
        /// <summary>
        /// Passed to every definition's GetContentToWrite and read for product version, national
        /// code and definition file path; the header helpers reach it through null-conditional
        /// access.
        /// </summary>
        private readonly IDataExchangeSettings _dataExchangeSettings;
        /// <summary>
        /// The null-forgiving initializer leaves this null until a subclass constructor assigns it;
        /// until then XmlConstants also yields null.
        /// </summary>
        protected DataConversionSettings DataConversionSettings = null!;
        /// <summary>
        /// LoadDefinitions fills this list, and its order is the order of the sections written
        /// after materials and cross-sections.
        /// </summary>
        protected List<IParamDefinition>? Definitions;
        protected ExchangeFileFormat SupportedType;
        protected abstract void LoadDefinitions();
        protected abstract XElement CreateBaseElement(Project project);

        protected FileGenerator(IDataExchangeSettings dataExchangeSettings)
        {
            _dataExchangeSettings = dataExchangeSettings;
        }

        /// <summary>
        /// Resolved on every access from the current DataConversionSettings, so anything built
        /// before those settings are assigned receives null.
        /// </summary>
        protected IXmlConstants? XmlConstants => DataConversionSettings?.XmlConstants;

        public void GenerateFile(Project project, string file)
        {
            WriteData(project, file);
        }

        private void WriteData(Project project, string file)
        {
            // When the path has no directory part that GetDirectoryName can return, such as a root
            // path, the method returns silently and no file is written.
            var dir = Path.GetDirectoryName(file);
            if (dir == null) return;

            var xDoc = new XDocument();

            // The root is built first, and every later section is appended to it in call order.
            var projectElement = CreateBaseElement(project);


            AddMaterials(project, projectElement);
            AddCrossSections(project, projectElement);

            // Each definition decides for itself whether to emit anything; a null result adds no
            // element for that section.
            Definitions.ForEach(x =>
            {
                var content = x.GetContentToWrite(project, _dataExchangeSettings, DataConversionSettings);

                if (content != null)
                    projectElement.Add(content);
            });

            xDoc.Add(projectElement);

            // XDocument.Save overwrites any existing file at this path.
            xDoc.Save(file);
        }

        /// <summary>
        /// Makes two calls, each on a fresh CrossSectionDefinitions: first filtered by "Numerical
        /// Sections", then with an empty filter array. What each filter selects is decided inside
        /// CrossSectionDefinitions, and each non-null result becomes its own child of the root.
        /// </summary>
        private void AddCrossSections(Project project, XElement projectElement)
        {
            //numerical sections
            var crossSections =
                new CrossSectionDefinitions(XmlConstants).GetContentToWrite(project, _dataExchangeSettings,
                    DataConversionSettings, new[] { "Numerical Sections" });
            if (crossSections != null)
                projectElement.Add(crossSections);

            //parametric sections
            crossSections = new CrossSectionDefinitions(XmlConstants).GetContentToWrite(project, _dataExchangeSettings,
                DataConversionSettings, new string[] { });
            if (crossSections != null)
                projectElement.Add(crossSections);
        }

        /// <summary>
        /// Makes one MaterialDefinitions call per material kind, in the fixed order steel,
        /// concrete, timber, masonry, reinforcementsteel. Each non-null result is appended as a
        /// separate element, so the material groups appear in the file in this order.
        /// </summary>
        private void AddMaterials(Project project, XElement projectElement)
        {
            //steel materials
            var materials = new MaterialDefinitions(XmlConstants).GetContentToWrite(project, _dataExchangeSettings,
                DataConversionSettings, new[]
                {
                    "steel"
                });
            if (materials != null)
                projectElement.Add(materials);

            //concrete materials
            materials = new MaterialDefinitions(XmlConstants).GetContentToWrite(project, _dataExchangeSettings,
                DataConversionSettings, new[]
                {
                    "concrete"
                });
            if (materials != null)
                projectElement.Add(materials);

            //timber materials
            materials = new MaterialDefinitions(XmlConstants).GetContentToWrite(project, _dataExchangeSettings,
                DataConversionSettings, new[]
                {
                    "timber"
                });
            if (materials != null)
                projectElement.Add(materials);

            //masonry materials
            materials = new MaterialDefinitions(XmlConstants).GetContentToWrite(project, _dataExchangeSettings,
                DataConversionSettings, new[]
                {
                    "masonry"
                });
            if (materials != null)
                projectElement.Add(materials);

            //reinforcementsteel materials
            materials = new MaterialDefinitions(XmlConstants).GetContentToWrite(project, _dataExchangeSettings,
                DataConversionSettings, new[]
                {
                    "reinforcementsteel"
                });
            if (materials != null)
                projectElement.Add(materials);
        }

        /// <summary>
        /// Returns an element named by ObjElement with id "1" and twenty-one children named
        /// ParamElement plus an index from 0 to 20; each child carries its value in the attribute
        /// named by ValueElement.
        /// </summary>
        protected XElement GetProjectElement(Project project, string productName)
        {
            var constructDict = new XElement(XmlConstants.ObjElement);
            constructDict.SetAttributeValue(XmlConstants.IdElement, "1");

            var productVersion = _dataExchangeSettings?.ProductVersion?.Version;
            // When the settings or the display name are null, the code falls back to "EC - EN". A
            // null settings object also leaves the version null, so param 2 becomes the product
            // name followed by a trailing space.
            var nationalCode = _dataExchangeSettings?.NationalCode.ToDisplayName() ?? "EC - EN";

            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{0}",
                new XAttribute(XmlConstants.ValueElement, "Unknown")));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{1}",
                new XAttribute(XmlConstants.ValueElement, nationalCode)));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{2}",
                new XAttribute(XmlConstants.ValueElement, productName + " " + productVersion)));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{3}",
                new XAttribute(XmlConstants.ValueElement, "8")));
            // Params 4 to 9 are counts read when this method runs: nodes, members, 2D members,
            // cross-sections, load cases and materials.
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{4}",
                new XAttribute(XmlConstants.ValueElement, project.Nodes.Count)));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{5}",
                new XAttribute(XmlConstants.ValueElement, project.Members.Count)));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{6}",
                new XAttribute(XmlConstants.ValueElement, project.Members2d.Count)));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{7}",
                new XAttribute(XmlConstants.ValueElement, project.CrossSections.Count)));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{8}",
                new XAttribute(XmlConstants.ValueElement, project.LoadCases.Count)));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{9}",
                new XAttribute(XmlConstants.ValueElement, project.Materials.Count)));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{10}",
                new XAttribute(XmlConstants.ValueElement, "-")));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{11}",
                new XAttribute(XmlConstants.ValueElement, "-")));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{12}",
                new XAttribute(XmlConstants.ValueElement, "-")));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{13}",
                new XAttribute(XmlConstants.ValueElement, "-")));
            // Param 14 is the current local date, written as a two-digit year, month and day
            // separated by dots.
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{14}",
                new XAttribute(XmlConstants.ValueElement, DateTime.Now.ToString("yy.MM.dd"))));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{15}",
                new XAttribute(XmlConstants.ValueElement, "9.8100000000000005")));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{16}",
                new XAttribute(XmlConstants.ValueElement, "1")));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{17}",
                new XAttribute(XmlConstants.ValueElement, "1")));
            // Param 18 is "0" only when the national code text equals the BS enum name, ignoring
            // case; any other code, including the "EC - EN" fallback, gives "1". Because
            // nationalCode holds the display name, the match depends on ToDisplayName returning
            // text equal to that enum name.
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{18}",
                new XAttribute(XmlConstants.ValueElement, string.Equals(nationalCode, NationalCode.BS.ToString(), StringComparison.OrdinalIgnoreCase) ? "0" : "1")));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{19}",
                new XAttribute(XmlConstants.ValueElement, "1")));
            constructDict.Add(new XElement($"{XmlConstants.ParamElement}{20}",
                new XAttribute(XmlConstants.ValueElement, "Steel")));

            return constructDict;
        }

        /// <summary>
        /// Reads the file named in settings. When no file is named, it creates a new temp file,
        /// writes the embedded DefinitionFile resource into it and reads that instead.
        /// </summary>
        protected XElement GetDefElement()
        {
            var defFile = _dataExchangeSettings?.DefinitionFile;
            if (string.IsNullOrEmpty(defFile))
            {
                defFile = System.IO.Path.GetTempFileName();
                File.WriteAllText(defFile, Resources.DefinitionFile);
            }

            // DTDs are ignored and no resolver is set, so no DTD or external entity is fetched
            // while reading.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            XDocument xDocument;
            using (var reader = XmlReader.Create(defFile, readerSettings))
                xDocument = XDocument.Load(reader);
            // Every lookup below is qualified with the root's default namespace; elements in any
            // other namespace will not match.
            XNamespace xDefaultNameSpace = xDocument.Root?.GetDefaultNamespace() ?? null!;

            const string containerName = "{ECB5D684-7357-11D4-9F6C-00104BC3B443}";
            // Picks the first container descendant whose first id attribute equals containerName
            // by ordinal, case-sensitive comparison. If no container matches, the root is returned
            // unchanged.
            var container = xDocument.Root?.Descendants(xDefaultNameSpace + XmlConstants.DefContainerElement)
                .FirstOrDefault(x => x.Attributes(XmlConstants.IdElement).FirstOrDefault()?.Value.Equals(containerName) == true);
            if (container != null)
            {
                var table = container.Descendants(xDefaultNameSpace + XmlConstants.DefTableElement).FirstOrDefault();
                // A matching container without a table also leaves the root unchanged.
                if (table == null) return xDocument.Root!;

                const string tablePropertyName = "Alpha";
                // Removes only the first property in that first table whose name attribute equals
                // tablePropertyName. The change affects the loaded document only and is never
                // written back to defFile.
                var tableProperty = table.Descendants(xDefaultNameSpace + XmlConstants.DefPropertyElement)
                    .FirstOrDefault(x => x.Attributes(XmlConstants.DefPropertyNameAttribute).FirstOrDefault()?.Value.Equals(tablePropertyName) == true);
                tableProperty?.Remove();
            }
            return xDocument.Root!;
        }
    }
}
