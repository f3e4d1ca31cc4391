using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;
using Xunit;

namespace Ralnelix.Tek.Tests
{
    [Collection("Locations")]
    public class TekUtilitiesTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tek-tests-" + Guid.NewGuid().ToString("N"));

        public TekUtilitiesTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Locations.BasePath = null;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void NameMatchingRulesOfTheMappers()
        {
            Assert.Equal(new[] { 235.0 }, "S235JR".GetSpecification());
            Assert.Equal(new[] { 30.0, 37.0 }, "C30/37".GetSpecification());
            Assert.Equal(new[] { 100.0, 10.5 }, "L100X10,5".GetSpecification());

            Assert.Equal(new[] { 200.0 }, "HEA200".GetSpecificationWithAlphabets(out var family));
            Assert.Equal("hea", family);
            "IPE 300".GetSpecificationWithAlphabets(out family);
            Assert.Equal("ipe", family);
            Assert.Empty("PLATE".GetSpecificationWithAlphabets(out family));
            Assert.Equal("plate", family);

            Assert.Equal(2, "hea".GetMatchCount("HE"));
            Assert.Equal(0, "ipe".GetMatchCount("hea"));
            Assert.Equal(0, "ipe".GetMatchCount(null));
        }

        [Fact]
        public void LengthsGoBetweenMillimetresAndMetres()
        {
            Assert.Equal(300.0, 0.3.ToTeklaLength(), 9);
            Assert.Equal(0.3, 300.0.ToTortetraLength(), 9);
        }

        [Fact]
        public void ParameterMappingIsReadBackFromItsElement()
        {
            var mapping = new ParameterMapping
            {
                TeklaProfile = "rect", SeptProfile = "Rectangle", Profile = "Rectangle",
                Mappings = { new ParameterMap("h", "H"), new ParameterMap("b", "Custom", 0.25) }
            };
            var element = XElement.Parse(mapping.GetXElement().ToString());

            var read = ParameterMapping.GetMapping(element, MappingSource.User);

            Assert.Equal("rect", read.TeklaProfile);
            Assert.Equal("Rectangle", read.SeptProfile);
            Assert.Equal(MappingSource.User, read.MappingSource);
            Assert.Equal(new[] { "h:H:0", "b:Custom:0.25" },
                read.Mappings.Select(x => $"{x.TeklaParameter}:{x.TortetraParameter}:{x.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)}"));
        }

        [Fact]
        public void ExchangeSettingsGoThroughTheSerializer()
        {
            var file = Path.Combine(_folder, "Settings.xml");
            var settings = new ExchangeSettings
            {
                NationalCode = NationalCode.Dutch_code,
                ExchangeMode = ExchangeMode.DirectExchange,
                ExportMode = ExportMode.AllSelectedItems,
                TortetraVersion = new TortetraVersion { Version = "21.1.0.64", BasePath = "/opt/alrilix" },
                IgnoreWalls = true,
                EndReactionType = "Max"
            };
            settings.TortetraVersionList.Add(settings.TortetraVersion);

            settings.Serialize(file, null);
            var read = file.DeSerialize<ExchangeSettings>(null);

            Assert.Equal(NationalCode.NEN, read.NationalCode);
            Assert.Equal(ExchangeMode.Direct_Exchange, read.ExchangeMode);
            Assert.Equal(ExportMode.Selected_Items, read.ExportMode);
            Assert.Equal("21.1.0.64", read.TortetraVersion.Version);
            Assert.Single(read.TortetraVersionList);
            Assert.True(read.IgnoreWalls);
            Assert.Equal("Max", read.EndReactionType);

            File.WriteAllText(file, "<ExchangeSettings />");
            Assert.NotNull(file.DeSerialize<ExchangeSettings>(null).TortetraVersionList);
            Assert.Null(Path.Combine(_folder, "missing.xml").DeSerialize<ExchangeSettings>(null));
        }

        [Fact]
        public void BackupKeepsItsDetailsThroughTheSerializer()
        {
            var file = Path.Combine(_folder, "tortetra.backup");
            var node = new NodeDetail { Guid = "N1", Id = 1, Name = "N1", X = 1, Y = 2, Z = 3 };
            var data = new SynchronizationData();
            data.Supports.Add(new SupportDetail { Guid = "S1", Name = "Sn1", X = SupportCoordinateType.Rigid, Node = node });
            data.Beams.Add(new MemberDetail { Guid = "b-guid", Name = "B1", CrossSection = "0.3:0.2", Nodes = { node } });
            data.CrossSections.Add(new CrossSectionDetail { Guid = "HEA200", TeklaSection = "HEA200", IsGeneral = true });
            data.Beams.Add(new MemberDetail { Guid = "B-GUID", Name = "B1 renamed" });
            data.LoadIntoList();

            data.Serialize(file, null);
            var read = file.DeSerialize<SynchronizationData>(null);
            read.LoadFromList();

            Assert.Equal("HEA200", read.CrossSectionList.Single().TeklaSection);
            Assert.Equal("B1 renamed", read.Beams["b-guid"].Name);
            Assert.Single(read.Beams);
            var support = (SupportDetail)read.Supports["S1"];
            Assert.Equal(SupportCoordinateType.Rigid, support.X);
            Assert.True(support.IsEqual(data.Supports["S1"]));
            Assert.False(read.Beams["b-guid"].IsEqual(new MemberDetail { Guid = "b-guid", Name = "B1 renamed", CrossSection = "0.4:0.2" }));
            Assert.Equal("NodalSupport", support.DisplayName);
        }

        [Fact]
        public void ReportIsWrittenAsHtml()
        {
            var file = Path.Combine(_folder, "report.html");
            var report = new Report { Name = "Export <1>", SummaryHeader = "Summary" };
            report.Summary.Items.Add(new SummaryItem { Name = "Beam", Success = 3, Failure = 1 });
            report.Logs.Add(new Log { Message = "B1 & B2 skipped", Criticality = 2 });

            HtmlTransformer.TransformXml(report, file);

            var html = File.ReadAllText(file);
            var page = XElement.Parse(html.Substring(html.IndexOf("<html", StringComparison.Ordinal)));
            Assert.Equal("Export <1>", page.Descendants("title").Single().Value);
            Assert.Contains(page.Descendants("tr"), tr => string.Join("|", tr.Elements("td").Select(td => td.Value)) == "Beam|3|1|0");
            Assert.Contains("B1 &amp; B2 skipped", html);
        }

        [Fact]
        public void LocationsFollowTheirSetting()
        {
            Locations.BasePath = _folder;

            Assert.StartsWith(_folder, Locations.GetUserSectionMappingFile());
            Assert.StartsWith(_folder, Locations.GetTortetraTemplatesFolder("21.1"));
            Assert.True(Directory.Exists(Locations.GetLocalAppDataBasePath()));
            Assert.StartsWith(_folder, Locations.GetLocalAppDataBasePath());
        }

        [Fact]
        public void SteelCatalogueIdsComeFromTheShapesOwnNames()
        {
            // Lshape and Cshape also carry the CAD link's names (L, Casteel...); Ujsteel goes as Casteel.
            Assert.Equal(4, ProfileShapeConverters.GetSteelCatalogId(ProfileShape.Lshape));
            Assert.Equal(5, ProfileShapeConverters.GetSteelCatalogId(ProfileShape.Ujsteel));
        }

        [Fact]
        public void EnumAndMaterialNamesOfTheCadLink()
        {
            Assert.Equal(new[] { (int)ExportMode.Full_Model, (int)ExportMode.Selected_Items, (int)ExportMode.UpdateModel }, EnumExtensions.GetEnums<ExportMode>().Select(x => (int)x));
            Assert.Equal(MaterialType.ReinforcementSteel, "Reinforcement steel".GetMaterialType());
            Assert.Equal(MaterialType.Other, "Masonry".GetMaterialType());
        }
    }
}
