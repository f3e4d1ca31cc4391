/*
 * Tests the XML exchange file in both directions. `BuildProject` makes a small model, `Write`
 * generates it through `TortetraFileGenerator` into a temp file, and `TortetraFileParser` reads it
 * back with `GetProject`, `GetProjectInfo` or `ParseFile`. Other tests hand-write XML with `Save`,
 * filling the `NodeContainer` template, to check how table columns are mapped: by header names, by
 * a definition file, and for results tables. `UnderGermanCulture` repeats a read under a culture
 * with a decimal comma and always restores the previous culture.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.DataExchange.Generator;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.DataExchange.Parser;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Geometry;
using Xunit;

namespace Ralnelix.Structural.Tests
{
    public class ExchangeFileTests
    {
        /// <summary>
        /// Settings for generator and parser: Eurocode national code, product version `21.1`, and
        /// every file lookup returning null. Only one test sets `DefinitionFile`.
        /// </summary>
        private class Settings : IDataExchangeSettings
        {
            public bool CreateNewProject { get; set; }
            public NationalCode NationalCode { get; set; } = NationalCode.EC_EN;
            /// <summary>
            /// This version is what the header test reads back as `TORTETRA Engineer 21.1`.
            /// </summary>
            public ProductVersion ProductVersion { get; set; } = new ProductVersion { Version = "21.1" };
            public string DefinitionFile { get; set; }
            public string TemplatesFolder { get; set; }
            public bool IsScaffoldProject { get; set; }
            public string GetInteropAssembliesPath() => null;
            public string GetTdxFile() => null;
            public string GetNationalCodesFile() => null;
        }

        private static Project BuildProject()
        {
            var project = new Project();
            var n1 = new Node(1, "N1", 0, 0, 0);
            // X is fractional so the decimal-comma check has a value it could misread. Y and Z
            // also come back as written, giving (5.5, 0, 3).
            var n2 = new Node(2, "N2", 5.5, 0, 3);
            project.Nodes.Add(n1);
            project.Nodes.Add(n2);
            var steel = new Material(1, "S 235", 235, "Steel");
            project.Materials.Add(steel);
            var section = new CrossSection(1, "HEA200")
            {
                FEMCatalog = "EP_CssLib.EP_ProfLib_Rolled.1",
                ProfileShape = ProfileShape.I_Section,
                FEMSectionName = "HEA200"
            };
            section.Parameters.Add("Material", steel);
            section.Parameters.Add("I Section", "HEA200");
            project.CrossSections.Add(section);
            var beam = new Member(1, "B1", section) { StartNode = n1, EndNode = n2, Role = MemberRole.Beam };
            beam.AddTableOfGeometry(project);
            project.Members.Add(beam);
            // X and Y are rigid, Z flexible, and the three rotations free. Of the six trailing
            // numbers, the third, 1500, comes back as `StiffnessZ`.
            project.NodalSupports.Add(new NodalSupport(1, "Sn1", n1, SupportType.Standard,
                SupportCoordinateType.Rigid, SupportCoordinateType.Rigid, SupportCoordinateType.Flexible,
                SupportCoordinateType.Free, SupportCoordinateType.Free, SupportCoordinateType.Free, 0, 0, 1500, 0, 0, 0));
            project.LoadGroups.Add(new LoadGroup(1, "LG1"));
            // The load case names its group both by id and by name, matching the group added just
            // before.
            project.LoadCases.Add(new LoadCase(1, "LC1") { LoadGroupID = 1, LoadGroupName = "LG1" });
            return project;
        }

        private static string Write(Project project, NationalCode code = NationalCode.EC_EN)
        {
            // Each call gets a GUID-named file, so tests never share an exchange file.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            new TortetraFileGenerator(new Settings { NationalCode = code }).GenerateFile(project, file);
            return file;
        }

        private static void UnderGermanCulture(Action action)
        {
            // The previous culture is restored in `finally`, even when the assertion inside
            // throws, so later code on this thread keeps its culture.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                action();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        private static string Save(string xml)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, xml);
            return file;
        }

        /// <summary>
        /// `@` marks where each test puts the table's header and `obj` rows. The container and
        /// table carry the node type that the parser looks for.
        /// </summary>
        private const string NodeContainer =
            "<container id='{39A7F468-A0D4-4DFF-8E5C-5843E1807D13}' t='EP_DSG_Elements.EP_StructNode.1'>" +
            "<table id='770BB6FB-B921-4EDA-A63B-554DBBE9A860' t='EP_DSG_Elements.EP_StructNode.1' name='Node'>@</table></container>";

        [Fact]
        public void WrittenProjectIsReadBackWhole()
        {
            var file = Write(BuildProject());
            var project = new TortetraFileParser(new Settings()).GetProject(file);

            Assert.Equal(new[] { "N1", "N2" }, project.Nodes.Values.Select(n => n.Name).ToArray());
            var n2 = project.Nodes["N2"];
            Assert.Equal(new[] { 5.5, 0, 3 }, new[] { n2.X, n2.Y, n2.Z });
            Assert.Equal("S 235", project.Materials.Values.Single().Name);
            // Catalog sections come back under the name "CS"; the profile is their FEM name.
            var section = project.CrossSections.Values.Single();
            Assert.Equal("HEA200", section.FEMSectionName);
            Assert.Equal(ProfileShape.I_Section, section.ProfileShape);
            Assert.Equal("S 235", section.Material?.Name);
            var beam = project.Members["B1"];
            Assert.Equal("N1", beam.StartNode.Name);
            Assert.Equal("N2", beam.EndNode.Name);
            // `Assert.Same` requires the member to point at the very section instance in
            // `CrossSections`, not a second object with equal values.
            Assert.Same(section, beam.CrossSection);
            var support = project.NodalSupports.Values.Single();
            Assert.Equal("N1", support.Node.Name);
            Assert.Equal(SupportCoordinateType.Flexible, support.Z);
            Assert.Equal(1500, support.StiffnessZ);
            Assert.Equal("LG1", project.LoadGroups.Values.Single().Name);
            Assert.Equal("LC1", project.LoadCases.Values.Single().Name);

            // A machine whose culture writes a decimal comma reads the same numbers.
            UnderGermanCulture(() =>
                Assert.Equal(5.5, new TortetraFileParser(new Settings()).GetProject(file).Nodes["N2"].X));
        }

        [Fact]
        public void GeneralSectionOutlineIsReadBack()
        {
            var project = new Project();
            var steel = new Material(1, "S 235", 235, "Steel");
            project.Materials.Add(steel);
            // A section from the general catalogue carries its shape as an outline in
            // `PolygonPoints` instead of a profile name.
            var general = new CrossSection(1, "POLY") { FEMCatalog = "EP_CssLibGeneral.EP_ProfLib_General.1" };
            general.Parameters.Add("Material", steel);
            general.PolygonPoints = new ArrayList { new Point { X = 0.1, Y = 0.2 }, new Point { X = 0.3, Y = 0.2 }, new Point { X = 0.3, Y = 0.4 } };
            project.CrossSections.Add(general);

            var parser = new TortetraFileParser(new Settings());
            // The outline is read from the parser's own `CrossSections` after `GetProject`, not
            // from the project it returns.
            parser.GetProject(Write(project));
            var outline = parser.CrossSections.Values.Single().PolygonPoints.Cast<Point>();

            // Points are flattened to x,y pairs, so both the values and the order of the three
            // corners must survive.
            Assert.Equal(new[] { 0.1, 0.2, 0.3, 0.2, 0.3, 0.4 }, outline.SelectMany(x => new[] { x.X, x.Y }));
        }

        [Fact]
        public void AliasedEnumValuesAreWrittenUnderTheirOwnNames()
        {
            // Rigid, Free, Circle and Ishape also carry other parts' names (aliases); the file
            // and the steel catalogue id use the members' own names.
            var project = BuildProject();
            var concrete = new Material(2, "C 25/30", 25, "Concrete");
            project.Materials.Add(concrete);
            // A round section on concrete adds a `Circle` value to the file next to the rigid and
            // free supports of `BuildProject`.
            var round = new CrossSection(2, "R400") { FEMCatalog = "EP_CssLib.EP_ProfLib_Geometric.1", ProfileShape = ProfileShape.Circle };
            round.Parameters.Add("Material", concrete);
            project.CrossSections.Add(round);

            var xml = File.ReadAllText(Write(project));

            Assert.Contains("t=\"Rigid\"", xml);
            Assert.Contains("t=\"Free\"", xml);
            Assert.Contains("v=\"Circle\"", xml);
            Assert.Equal(1, DataExchange.Converter.ProfileShapeConverter.GetSteelCatalogId(ProfileShape.Ishape));
        }

        [Fact]
        public void HeaderGivesProjectInfoAndNationalCode()
        {
            // Only the writer gets `IBC_Metric`. The parser's settings keep the Eurocode default,
            // so the code read back must come from the file itself.
            var file = Write(BuildProject(), NationalCode.IBC_Metric);
            var parser = new TortetraFileParser(new Settings());

            // The header alone gives 2 nodes and 1 beam as counts, while its `Nodes` list stays
            // empty.
            var info = parser.GetProjectInfo(file);
            Assert.Equal("TORTETRA Engineer 21.1", info.Version);
            Assert.Equal(2, info.NoOfNodes);
            Assert.Equal(1, info.NoOfBeams);
            Assert.Empty(info.Nodes);
            // The `out` text is the code as spelled in the file, `IBC Metric`, next to the
            // matching enum value.
            Assert.Equal(NationalCode.IBC_Metric, parser.GetProjectNationalCode(file, out var text));
            Assert.Equal("IBC Metric", text);

            // A national code name the parser does not know raises `ArgumentException` instead of
            // falling back to a default.
            var unknown = Save(File.ReadAllText(file).Replace("IBC Metric", "Martian"));
            Assert.Throws<ArgumentException>(() => parser.GetProjectNationalCode(unknown, out _));
        }

        [Fact]
        public void TableHeaderMapsColumnsByName()
        {
            // Columns in another order than the coded map (Name 0, X 1, Y 2, Z 3); names match
            // without regard to case.
            var file = Save("<project><def_project/>" + NodeContainer.Replace("@",
                "<h><h0 t='Coord Z'/><h1 t='name'/><h2 t='Coord X'/><h3 t='Coord Y'/></h>" +
                "<obj id='1' nm='N1'><p0 v='3'/><p1 v='N1'/><p2 v='1'/><p3 v='2'/></obj>") + "</project>");

            // Header `h0` says p0 is Coord Z, so `p0 v='3'` gives Z = 3, p2 gives X = 1 and p3
            // gives Y = 2. A purely positional map would instead read X from p1, which holds the
            // name.
            var node = new TortetraFileParser(new Settings()).ParseFile(file).Nodes["N1"];

            Assert.Equal(new[] { 1.0, 2, 3 }, new[] { node.X, node.Y, node.Z });
        }

        [Fact]
        public void FileDefinitionMapsColumnsThroughPropertyIds()
        {
            // The configured definition names the property ids; the file's own definition gives
            // each id its column. Coord Y is in neither, so its coded column 2 stands.
            var definition = Save("<def_project><def_container progid='EP_DSG_Elements.EP_StructNode.1'>" +
                "<def_table progid='EP_DSG_Elements.EP_StructNode.1'><def_property name='Name' id='A'/>" +
                "<def_property name='Coord X' id='B'/><def_property name='Coord Z' id='C'/></def_table></def_container></def_project>");
            // The file's own definition gives ids `a`, `b` and `c` the columns 5, 7 and 9. The
            // configured definition spells the ids `A`, `B` and `C`, so the expected result needs
            // ids matched without regard to case.
            var file = Save("<project><def_project><def_container progid='EP_DSG_Elements.EP_StructNode.1'>" +
                "<def_table progid='EP_DSG_Elements.EP_StructNode.1'><def_property id='a' x='5'/><def_property id='b' x='7'/>" +
                "<def_property id='c' x='9'/></def_table></def_container></def_project>" + NodeContainer.Replace("@",
                "<obj id='1'><p5 v='N1'/><p7 v='1'/><p2 v='2'/><p9 v='3'/></obj>") + "</project>");

            // `DefinitionFile` points the parser at the configured definition, which names the
            // properties for the ids.
            var node = new TortetraFileParser(new Settings { DefinitionFile = definition }).ParseFile(file).Nodes["N1"];

            // Traced: Name from p5, X = 1 from p7, Y = 2 from the coded column p2, and Z = 3 from
            // p9.
            Assert.Equal(new[] { 1.0, 2, 3 }, new[] { node.X, node.Y, node.Z });
        }

        [Fact]
        public void ResultsTableFillsLoadCaseResults()
        {
            // Results follow the load case container that opens their group, keyed by the load
            // case name and its load type; rows of unknown members are skipped. Rows that name
            // their load case also go into the member's own results.
            var file = Write(BuildProject());
            // The results container is appended to a file generated from `BuildProject`, so member
            // `B1` and load case `LC1` exist when the rows are read.
            var doc = XDocument.Load(file);
            // Rows 0 and 2 belong to `B1` at relative positions 0 and 1, with `Fx` -12.5 in p5 and
            // `My` 4.25 and -3 in p9. Row 1 names `B9`, which the project lacks, so it must not
            // appear anywhere.
            doc.Root.Add(XElement.Parse("<container t='BasicResults.EP_ResultsTable.1'><table t='EP_BasicResults.EP_ResPropertyMember.1'><obj id='1'>" +
                "<row id='0'><p0 v='LC1'/><p2 v='B1'/><p4 v='0'/><p5 v='-12.5'/><p9 v='4.25'/></row>" +
                "<row id='1'><p2 v='B9'/><p4 v='1'/><p5 v='7'/></row>" +
                "<row id='2'><p0 v='LC1'/><p2 v='B1'/><p4 v='1'/><p5 v='-12.5'/><p9 v='-3'/></row></obj></table></container>"));
            doc.Save(file);

            var project = new TortetraFileParser(new Settings()).GetProject(file);

            // The key joins the load case name with its load type, `SelfWeight` for `LC1` as built
            // here. Inside it, results are keyed by member name.
            var result = project.LoadCaseLinearResultsCollection["LC1-SelfWeight"]["B1"].ResultsCollection;
            Assert.Equal(new[] { 0.0, 1 }, result.RelativeCoordinates);
            Assert.Equal(new[] { -12.5, -12.5 }, result.Fx);
            Assert.Equal(new[] { 4.25, -3 }, result.My);

            // A machine whose culture writes a decimal comma reads the same results.
            UnderGermanCulture(() =>
            {
                project = new TortetraFileParser(new Settings()).GetProject(file);
                Assert.Equal(new[] { 4.25, -3 }, project.LoadCaseLinearResultsCollection["LC1-SelfWeight"]["B1"].ResultsCollection.My);
                // The same rows, read by load case name, are also reachable from the member's own
                // results.
                Assert.Equal(new[] { 4.25, -3 }, project.LinearResultsCollection["B1"].GetLinearResult("LC1").My);
            });
        }
    }
}
