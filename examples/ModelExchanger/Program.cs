/*
 * Example run of the export side of the model exchange. One model is coloured, its cross-sections
 * are transformed for export, and its objects are written to model.json with the Sen object
 * converter and a unit converter. Its unsupported attributes go to unsupported.json, which is then
 * read into a second build of the model that has no hinge parents. BuildModel must produce the
 * same ids on both calls, and Id makes them fixed numbers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DataModelDataAccess;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Modification;
using ModelExchanger.Tortetra.DataAccess.Implementation.Attributes;
using ModelExchanger.Tortetra.DataAccess.Implementation.Colors;
using ModelExchanger.Tortetra.DataAccess.Implementation.Configurations;
using ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Implementation.Json;
using ModelExchanger.Tortetra.DataAccess.Implementation.Modification;
using ModelExchanger.Tortetra.DataAccess.Implementation.Property;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Newtonsoft.Json;
using UnitsNet;

namespace ModelExchanger.Example
{
    /// <summary>
    /// Does the host's part: builds a small model, colours it, transforms it for export, writes it
    /// as JSON and writes the unsupported-attributes side file, then reads the side file back into
    /// a fresh copy of the model.
    /// Usage: ModelExchanger.Example.exe [output directory] (default ./model-exchanger-out)
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // A relative path is resolved against the current directory.
            var outputDirectory = Path.GetFullPath(args.Length > 0 ? args[0] : "model-exchanger-out");
            Directory.CreateDirectory(outputDirectory);

            // Only this build gives the hinges parents, so the side file written below holds their
            // ParentId values.
            var model = BuildModel(withParents: true);

            new SenModelColorService(new SenElementColorDataService(), new SenRandomColorCreator()).CreateColors(model);
            // Single throws unless exactly one surface member exists; BuildModel adds only S1.
            var slab = model.AllObjects.OfType<SenStructuralSurfaceMember>().Single();
            Console.WriteLine($"Slab {slab.Name} ({slab.ThicknessForColor} m): colour 0x{slab.Color:X8}");

            // Runs before serialization, so model.json and the printed beams show the exported
            // cross-sections and rotations.
            new SenModelTransformationService().TransformCrossSections(model, SenObjectTransformationWorkflow.Export);
            foreach (var beam in model.AllObjects.OfType<SenStructuralCurveMember>())
            {
                // Each beam has a single segment curve: as built, B1 runs from N1 to N2 and B2
                // from N2 to N3.
                var curve = beam.Curves.First();
                Console.WriteLine($"Beam {beam.Name} ({beam.CrossSection.FormCode}): {curve.NodeStart.Name} -> {curve.NodeEnd.Name}, LCS rotation {beam.LCSRotation:0.###}");
            }

            // Distinct runtime types give one entry per class, for example one entry for both
            // beams, and the Sen object converter takes that result.
            var guids = new SenClassGuidPreparator().PrepareGuids(model.AllObjects.Select(o => o.GetType()).Distinct());
            var jsonPath = Path.Combine(outputDirectory, "model.json");
            var settings = new JsonSerializerSettings { Formatting = Formatting.Indented, Converters = { new SenObjectFlatJsonConverter(guids), new QuantityJsonConverter() } };
            File.WriteAllText(jsonPath, JsonConvert.SerializeObject(model.AllObjects, settings));
            Console.WriteLine($"Wrote {jsonPath}");

            // The property service is given only the hinge configuration,
            // SenRelConnectsStructuralMemberConfiguration.
            var sideFileService = new SenUnSupportedAttributesService(
                new SenPropertyService(new SenObjectConfigurator(new ISenObjectConfiguration[] { new SenRelConnectsStructuralMemberConfiguration() })),
                new SenPropertyJsonService());
            var sideFilePath = Path.Combine(outputDirectory, "unsupported.json");
            sideFileService.WriteNotSupportedJson(sideFilePath, model);
            Console.WriteLine($"Wrote {sideFilePath}");

            var fresh = BuildModel(withParents: false);
            // fresh has no ParentId set, so any value printed below came from the side file; the
            // values written there were Id(40) and Id(41).
            sideFileService.ReadNotSupportedJson(sideFilePath, fresh);
            foreach (var hinge in fresh.AllObjects.OfType<SenRelConnectsStructuralMember>())
            {
                Console.WriteLine($"Hinge {hinge.Name} restored parent: {hinge.ParentId}");
            }

            return 0;
        }

        /// <summary>
        /// The same objects (same ids) each time; the hinges' parents only when asked for.
        /// </summary>
        private static SenModel BuildModel(bool withParents)
        {
            // Three nodes, N1 to N3, with ids 1 to 3 and X = 5 * i, giving X = 0, 5 and 10.
            var nodes = Enumerable.Range(0, 3)
                .Select(i => new SenStructuralPointConnection { Id = Id(i + 1), Name = "N" + (i + 1), X = 5 * i })
                .ToArray();
            var material = new SenStructuralMaterial { Id = Id(10), Name = "S235", EModulus = 2.1e11, UnitMass = 7850 };
            // One channel section is shared by both beams.
            var channel = new SenStructuralCrossSection
            {
                Id = Id(11), Name = "UPE200", Profile = "UPE200", Material = material,
                CrossSectionType = CrossSectionType.Manufactured, FormCode = FormCode.Channel
            };
            var beams = new[]
            {
                new SenStructuralCurveMember { Id = Id(20), Name = "B1", CrossSection = channel, Curves = new[] { new Curve(CurveGeometricalShape.Segment, new[] { nodes[0], nodes[1] }) } },
                new SenStructuralCurveMember { Id = Id(21), Name = "B2", CrossSection = channel, Curves = new[] { new Curve(CurveGeometricalShape.Segment, new[] { nodes[1], nodes[2] }) } }
            };
            // H1 (id 30) sits at the start of B1 with parent id 40, and H2 (id 31) at the start of
            // B2 with parent id 41; i is the beam's index.
            var hinges = beams.Select((beam, i) => new SenRelConnectsStructuralMember
            {
                Id = Id(30 + i), Name = "H" + (i + 1), Member = beam, Position = Position.Start,
                ParentId = withParents ? Id(40 + i) : (Guid?)null
            }).ToArray();
            // The thickness is a unit value, so QuantityJsonConverter writes it as text in
            // model.json.
            var slab = new SenStructuralSurfaceMember
            {
                Id = Id(50), Name = "S1", Material = material,
                Thickness = new MemberThickness<SenStructuralPointConnection>(Length.FromMillimeters(200))
            };
            var loadCase = new SenStructuralLoadCase { Id = Id(60), Name = "LC1", Description = "Imposed" };
            // A line load on B1 only, in load case LC1, with Value1 and Value2 equal.
            var load = new SenStructuralCurveActionOnBeam
            {
                Id = Id(61), Name = "LL1", LoadCase = loadCase, ReferenceMember = beams[0], Direction = ActionDirection.Z,
                CoordinateSystem = CoordinateSystem.Global, Origin = Origin.MainAxis, Value1 = -5000, Value2 = -5000
            };

            // The model's original convention (CsysMain) is in the transformation's group two, so
            // the channels are swapped on export.
            var model = new SenModel();
            model.Add(new SenModelInformation { Id = Id(70), Name = "Example", OriginalLocalCoordinateSystem = LocalCoordinateSystem.CsysMain });
            model.Add(nodes);
            model.Add(material, channel, beams[0], beams[1], hinges[0], hinges[1], slab, loadCase, load);
            return model;
        }

        /// <summary>
        /// The number fills the first Guid field and the rest are zero, so Id(1) is
        /// 00000001-0000-0000-0000-000000000000 on every call.
        /// </summary>
        private static Guid Id(int number) => new Guid(number, 0, 0, new byte[8]);
    }

    /// <summary>
    /// Writes a unit value (e.g. a slab's thickness) as its invariant text, such as "0.2 m".
    /// </summary>
    internal sealed class QuantityJsonConverter : JsonConverter
    {
        /// <summary>
        /// Any UnitsNet quantity type is handled, not just Length.
        /// </summary>
        public override bool CanConvert(Type objectType) => typeof(IQuantity).IsAssignableFrom(objectType);

        /// <summary>
        /// With CanRead false, Json.NET does not call ReadJson, so this converter only ever writes.
        /// </summary>
        public override bool CanRead => false;

        /// <summary>
        /// Invariant culture keeps a '.' decimal separator whatever the machine's culture is.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
            writer.WriteValue(((IQuantity)value).ToString(CultureInfo.InvariantCulture));

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) =>
            throw new NotSupportedException();
    }
}
