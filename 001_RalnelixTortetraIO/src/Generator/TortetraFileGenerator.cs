/*
 * Builds the skeleton XML of a TORTETRA project file: a project root that holds a definition
 * schema parsed from embedded resources, followed by a project header container. GenerateFile
 * passes the project and file path straight to WriteData. CreateBaseElement calls GetDefElement
 * first, then fills one header object with fixed strings, counts taken from the project's
 * collections, and a national code and version read from settings. Services are resolved through
 * the component provider each time they are used.
 */
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Ralnelix.Tortetra.IO.Generator
{
    public partial class TortetraFileGenerator : ITortetraFileGenerator
    {
        private readonly IComponentProvider _componentProvider;
        /// <summary>
        /// This is resolved again on every access and never cached, so each use goes back through
        /// the provider.
        /// </summary>
        private IStatusReporterService StatusReporter => _componentProvider.Resolve<IStatusReporterService>();
        private ISettingsProvider SettingsProvider => _componentProvider.Resolve<ISettingsProvider>();

        public TortetraFileGenerator(IComponentProvider componentProvider)
        {
            _componentProvider = componentProvider;
        }

        public void GenerateFile(Project project, string file)
        {
            WriteData(project, file);
        }

        /// <summary>
        /// Calls the builder with the component provider and appends its element only when it is
        /// non-null, so a builder can return null to leave its container out.
        /// </summary>
        private void AddContainerElement(ProjectCollectionBase collection, string collectionName, XElement projectElement, Func<IComponentProvider, XElement> func)
        {
            var xElement = func(_componentProvider);

            if (xElement != null)
                projectElement.Add(xElement);
        }

        private XElement CreateBaseElement(Project project, string defFile)
        {
            XElement root = new XElement("project");

            XElement defElement = GetDefElement();
            root.Add(defElement);
            
            var container = new XElement("container");
            // These id and type values match ProjectContainerGuid and ProjectContainer, and the
            // table values below match ProjectTableGuid and ProjectTable.
            container.SetAttributeValue("id", "{AC021036-C943-4B46-88E4-72CFB9D9391C}");
            container.SetAttributeValue("t", "EP_GraphicDsObjects.EP_BaseDataProjectHeader.1");
            var tableElement = new XElement("table");
            tableElement.SetAttributeValue("id", "8055E4F1-2FE5-47D8-9A5A-74358CF1D42B");
            tableElement.SetAttributeValue("t", "ProjectData.EP_ProjectData.1");
            tableElement.SetAttributeValue("name", "Project");
            var obj = new XElement("obj");
            obj.SetAttributeValue("id", "1");
            // When no settings or version are available this is null and the header reads "TORTETRA
            // Engineer " with an empty version.
            var version = SettingsProvider?.ExchangeSettings?.TortetraVersion?.Version;
            // Underscores in the enum name become " - ", so a value named EC_EN gives "EC - EN".
            // With no national code, ToDisplayName returns null and the default string is used.
            var nationalCode = ToDisplayName(SettingsProvider?.ExchangeSettings?.NationalCode) ?? "EC - EN";
            obj.Add(new XElement("p0", new XAttribute("v", "Unknown")));
            obj.Add(new XElement("p1", new XAttribute("v", nationalCode)));
            obj.Add(new XElement("p2", new XAttribute("v", $"TORTETRA Engineer {version}")));
            obj.Add(new XElement("p3", new XAttribute("v", "8")));
            // Each of these counts dereferences a project collection, so every collection must be
            // non-null.
            obj.Add(new XElement("p4", new XAttribute("v", project.Nodes.Count)));
            obj.Add(new XElement("p5", new XAttribute("v", project.Members.Count)));
            obj.Add(new XElement("p6", new XAttribute("v", project.Members2d.Count)));
            obj.Add(new XElement("p7", new XAttribute("v", project.CrossSections.Count)));
            obj.Add(new XElement("p8", new XAttribute("v", project.LoadCases.Count)));
            obj.Add(new XElement("p9", new XAttribute("v", project.Materials.Count)));
            obj.Add(new XElement("p10", new XAttribute("v", "-")));
            obj.Add(new XElement("p11", new XAttribute("v", "-")));
            obj.Add(new XElement("p12", new XAttribute("v", "-")));
            obj.Add(new XElement("p13", new XAttribute("v", "-")));
            // Writes a two-digit year, month and day separated by dots, taken from the local
            // clock.
            obj.Add(new XElement("p14", new XAttribute("v", DateTime.Now.ToString("yy.MM.dd"))));
            obj.Add(new XElement("p15", new XAttribute("v", "9.8100000000000005")));
            obj.Add(new XElement("p16", new XAttribute("v", "1")));
            obj.Add(new XElement("p17", new XAttribute("v", "1")));
            obj.Add(new XElement("p18", new XAttribute("v", "0")));
            obj.Add(new XElement("p19", new XAttribute("v", "0")));
            obj.Add(new XElement("p20", new XAttribute("v", "Steel"))); 
            tableElement.Add(obj);
            container.Add(tableElement);
            root.Add(container);

            return root;
        }

        private string ToDisplayName(NationalCode? nationalCode) => nationalCode?.ToString()?.Replace("_", " - ");

        public static XElement GetDefElement()
        {
            // Each call parses the resource again, which gives a fresh tree, so removing a
            // property here never changes a shared copy.
            XDocument defDocument = XDocument.Parse(Resources.DefinitionFile);
            XNamespace ns = defDocument.Root?.GetDefaultNamespace();

            // This id is the same as MemberContainerGuid. Only the first def_table under that
            // container is searched, and only the first def_property named "Alpha" is removed.
            var container = defDocument.Root?
                .Descendants(ns + "def_container")
                .FirstOrDefault(x =>
                {
                    var idAttribute = x.Attributes("id").FirstOrDefault();
                    return idAttribute != null && idAttribute.Value.Equals("{ECB5D684-7357-11D4-9F6C-00104BC3B443}");
                });

            if (container != null)
            {
                var table = container.Descendants(ns + "def_table").FirstOrDefault();

                if (table != null)
                {
                    table.Descendants(ns + "def_property")
                        .FirstOrDefault(x =>
                        {
                            var lengthUnitAttribute = x.Attributes("name").FirstOrDefault();
                            return lengthUnitAttribute != null && lengthUnitAttribute.Value.Equals("Alpha");
                        })?
                        .Remove();
                }
            }

            // If the container, table or property is missing, the parsed root is returned
            // unchanged.
            return defDocument.Root;
        }
    }
}
