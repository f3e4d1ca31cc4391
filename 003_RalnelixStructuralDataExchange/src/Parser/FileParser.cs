/*
 * Base class for format-specific parsers. Each entry point loads the XML file and gets a matching
 * definition document from DefinitionFileAdjuster, then hands both to the subclass's ParseXDoc.
 * Subclasses must assign SupportedType, DataConversionSettings (the source of XmlConstants) and
 * Definitions. ParseTable routes a table by its type to project, material or cross-section
 * loading, and otherwise to the first definition that accepts the container type. Materials and
 * CrossSections are shared between calls: material tables fill Materials, and cross-section
 * loading is given that same collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.Parser
{
    /// <summary>
    /// The file parser.
    /// </summary>

    public abstract class FileParser : IFileParser
    {
        /// <summary>
        /// Stays null until a subclass assigns it, and XmlConstants is null until then.
        /// </summary>
        protected DataConversionSettings DataConversionSettings;
        protected ExchangeFileFormat SupportedType;
        /// <summary>
        /// Must be filled before ParseTable reaches its fallback branch, which searches this list.
        /// </summary>
        protected List<IParamDefinition> Definitions;
        protected readonly IDataExchangeSettings DataExchangeSettings;

        /// <summary>
        /// Parse xdoc to project
        /// </summary>
        /// <param name="projectDoc"></param>
        /// <param name="defFileDoc"></param>
        /// <param name="containerFilters">Optional filter list alias the container types are applyed for the parsing.</param>
        /// <returns></returns>
        public abstract Project ParseXDoc(XDocument projectDoc, XElement defFileDoc, List<string> containerFilters = null);

        /// <summary>
        /// Empty collections are created here so that ParseFile and GetProjectInfo work even if
        /// GetProject is never called.
        /// </summary>
        public FileParser(IDataExchangeSettings dataExchangeSettings)
        {
            DataExchangeSettings = dataExchangeSettings;
            Materials = new ProjectCollectionBase<Material>();
            CrossSections = new ProjectCollectionBase<CrossSection>(); ;
        }

        /// <summary>
        /// Read on each access, so it reflects whichever settings the subclass has assigned most
        /// recently.
        /// </summary>
        protected IXmlConstants XmlConstants => DataConversionSettings?.XmlConstants;
        public ProjectCollectionBase<Material> Materials { get; set; }
        public ProjectCollectionBase<CrossSection> CrossSections { get; set; }

        /// <summary>
        /// The national code text is normalised to enum form, e.g. "EC - EN" becomes "EC_EN" and
        /// "IBC Metric" becomes "IBC_Metric"; an unknown code throws from Enum.Parse.
        /// </summary>
        public NationalCode GetProjectNationalCode(string file, out string nationalCodeString)
        {
            // This runs a full parse limited to the project-data table, so only the header
            // information is loaded.
            var project = GetProjectInfo(file);
            nationalCodeString = project.NationalCode;
            return (NationalCode)Enum.Parse(typeof(NationalCode), project.NationalCode.Replace(" - ", "_").Replace(" ", "_").Replace("-", "_"));
        }

        public Project GetProjectInfo(string file)
        {
            // The filter is compared with table types during parsing, so only containers whose
            // first table has this type are processed.
            return ParseFile(file, new List<string> { "ProjectData.EP_ProjectData.1" });
        }

        public Project GetProject(string file)
        {
            // New collections are created so that materials and cross sections from a previously
            // parsed file do not carry over into this one.
            Materials = new ProjectCollectionBase<Material>();
            CrossSections = new ProjectCollectionBase<CrossSection>();
            return ParseFile(file);
        }

        public Project GetProjectWithoutMapping(string file)
        {
            // Like GetProject, this starts from fresh Materials and CrossSections collections
            // before parsing.
            Materials = new ProjectCollectionBase<Material>();
            CrossSections = new ProjectCollectionBase<CrossSection>();
            return ParseFile(file);            
        }

        public Project ParseFile(string filePath, List<string> containerFilters = null)
        {
            //load file
            var projectDoc = LoadFile(filePath);

            // A null path, a missing file or an empty document gives an empty Project instead of
            // an exception.
            if (projectDoc?.Root == null)
                return new Project();

            var nameSpace = projectDoc.Root.GetDefaultNamespace();

            // load definition file
            DefinitionFileAdjuster.Init(DataExchangeSettings?.DefinitionFile);
            var defFileDoc = DefinitionFileAdjuster.Instance.GetDefFileDoc(filePath, projectDoc, nameSpace, XmlConstants);

            //parse xdoc

            return ParseXDoc(projectDoc, defFileDoc, containerFilters);
        }

        public XDocument LoadFile(string filePath)
        {
            XDocument projectDoc = null;

            // When the path is null or does not exist, null is returned and ParseFile turns this
            // into an empty project.
            if (filePath != null && File.Exists(filePath))
            {
                // The true argument makes the reader detect the text encoding from a byte-order
                // mark.
                using (var reader = new StreamReader(filePath, true))
                {
                    projectDoc = XDocument.Load(reader);
                }
            }

            return projectDoc;
        }

        protected void ParseTable(Project project, string containerType, XElement tableElement, XNamespace nameSpace,XElement defTableElement,XNamespace defFileNameSpace)
        {
            // A missing table or type attribute gives the empty string, which matches none of the
            // named branches and falls through to the definition lookup.
            var tableType = tableElement?.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value ?? "";

            // The project-data type is an exact match, while the next two branches match
            // substrings. A type containing both "Material" and "CrossSection" therefore goes to
            // material loading, because that branch is checked first.
            if (tableType.Equals("ProjectData.EP_ProjectData.1"))
            {
                var projectDefinitions = new ProjectDefinitions(XmlConstants);
                projectDefinitions.LoadData(tableElement, nameSpace,defTableElement,defFileNameSpace, project, DataConversionSettings);
            }             
            else if(tableType.Contains("Material"))
            {
                var materialDefinitions = new MaterialDefinitions(XmlConstants);
                materialDefinitions.LoadData(tableElement, nameSpace, defTableElement, defFileNameSpace, project, Materials, DataConversionSettings);
            }
            else if(tableType.Contains("CrossSection"))
            {
                // Cross-section loading receives Materials, so material tables parsed earlier in
                // the same run are available to it.
                var crossSectiovDefinitions = new CrossSectionDefinitions(XmlConstants, Materials);
                crossSectiovDefinitions.LoadData(tableElement, nameSpace, defTableElement, defFileNameSpace, project,CrossSections, DataConversionSettings);
            }
            else
            {
                // The lookup uses the container type, not the table type. The first definition
                // that accepts it wins, and when none does the table is skipped without error.
                var paramDefinition = Definitions.FirstOrDefault(x => x.CanParse(containerType));

                paramDefinition?.LoadData(tableElement, nameSpace,defTableElement,defFileNameSpace, project, DataConversionSettings);
            }
        }
    }
}
