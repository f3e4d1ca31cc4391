/*
 * Tests the name-parsing helpers that the mappers match with, the HTML report writer, the steel
 * catalogue ids of two profile shapes, and the enum and material-type helpers. Only the report
 * test writes a file, into a per-instance temporary folder that Dispose deletes.
 */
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
    public class TekUtilitiesTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tek-tests-" + Guid.NewGuid().ToString("N"));

        public TekUtilitiesTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void NameMatchingRulesOfTheMappers()
        {
            // GetSpecification extracts the numbers from a name: S235JR gives 235.
            Assert.Equal(new[] { 235.0 }, "S235JR".GetSpecification());
            // Numbers separated by a slash come out separately, so C30/37 gives 30 and 37.
            Assert.Equal(new[] { 30.0, 37.0 }, "C30/37".GetSpecification());
            // X separates two numbers, and a comma is read as a decimal point, so 10,5 becomes
            // 10.5.
            Assert.Equal(new[] { 100.0, 10.5 }, "L100X10,5".GetSpecification());

            // The letters before the number become the lower-cased family, so HEA200 gives hea and
            // 200.
            Assert.Equal(new[] { 200.0 }, "HEA200".GetSpecificationWithAlphabets(out var family));
            Assert.Equal("hea", family);
            "IPE 300".GetSpecificationWithAlphabets(out family);
            Assert.Equal("ipe", family);
            // A name with no digits gives no numbers, and the whole name becomes the family.
            Assert.Empty("PLATE".GetSpecificationWithAlphabets(out family));
            Assert.Equal("plate", family);

            // The count is taken without regard to case, so hea against HE gives 2.
            Assert.Equal(2, "hea".GetMatchCount("HE"));
            Assert.Equal(0, "ipe".GetMatchCount("hea"));
            // A null name counts as no match.
            Assert.Equal(0, "ipe".GetMatchCount(null));
        }

        [Fact]
        public void ReportIsWrittenAsHtml()
        {
            var file = Path.Combine(_folder, "report.html");
            // The name and log message contain <, > and &, so the test can check how they are
            // escaped.
            var report = new Report { Name = "Export <1>", SummaryHeader = "Summary" };
            report.Summary.Items.Add(new SummaryItem { Name = "Beam", Success = 3, Failure = 1 });
            report.Logs.Add(new Log { Message = "B1 & B2 skipped", Criticality = 2 });

            HtmlTransformer.TransformXml(report, file);

            var html = File.ReadAllText(file);
            // Parses from the html tag onward, skipping anything the writer puts before it.
            var page = XElement.Parse(html.Substring(html.IndexOf("<html", StringComparison.Ordinal)));
            // The escaped title reads back as the original text.
            Assert.Equal("Export <1>", page.Descendants("title").Single().Value);
            // The summary row holds the name, the success and failure counts, and a fourth cell of
            // 0 that the test never set.
            Assert.Contains(page.Descendants("tr"), tr => string.Join("|", tr.Elements("td").Select(td => td.Value)) == "Beam|3|1|0");
            // The ampersand appears escaped in the raw file.
            Assert.Contains("B1 &amp; B2 skipped", html);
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
            // GetEnums returns the enum's values in declared order.
            Assert.Equal(new[] { (int)ExportMode.Full_Model, (int)ExportMode.Selected_Items, (int)ExportMode.UpdateModel }, EnumExtensions.GetEnums<ExportMode>().Select(x => (int)x));
            Assert.Equal(MaterialType.ReinforcementSteel, "Reinforcement steel".GetMaterialType());
            // A name with no specific material type falls back to Other.
            Assert.Equal(MaterialType.Other, "Masonry".GetMaterialType());
        }
    }
}
