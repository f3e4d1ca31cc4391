using System;
using System.Drawing;
using System.IO;
using System.Linq;
using CSInfrastructure.Extensions;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Implementation.Attributes;
using ModelExchanger.Tortetra.DataAccess.Implementation.Colors;
using ModelExchanger.Tortetra.DataAccess.Implementation.Configurations;
using ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Implementation.Json;
using ModelExchanger.Tortetra.DataAccess.Implementation.Property;
using ModelExchanger.Tortetra.DataAccess.Implementation.Services;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnitsNet;
using Xunit;

namespace ModelExchanger.Tests
{
    public class ServicesTests
    {
        [Fact]
        public void ClassGuidPreparator_MapsTypesBothWays_PreferringTheJsonId()
        {
            // SenModel has no class GUID, so it is left out of the mapping instead of causing a
            // failure.
            var guids = new SenClassGuidPreparator().PrepareGuids(new[] { typeof(SenStructuralCurveMemberRib), typeof(SenSubsoil), typeof(SenModel) });

            // TypeForGuid is indexed by a type and returns a GUID. GuidForType works the other way
            // round.
            Assert.Equal(new Guid("7A8DFCE7-6B96-4E69-9DD1-7FA07B0E70AB"), guids.TypeForGuid[typeof(SenStructuralCurveMemberRib)]);
            Assert.Equal(typeof(SenSubsoil), guids.GuidForType[new Guid("8867A6F2-D7E4-11D4-A47F-00C06C542707")]);
            Assert.False(guids.TypeForGuid.ContainsKey(typeof(SenModel)));
        }

        [Fact]
        public void JsonWriters_AddTheClassGuid_AndTheFlatOneNamesNestedElements()
        {
            var t = new TestModel(FormCode.I, LocalCoordinateSystem.CsysMain);
            // GUIDs are prepared for every type in the model, so the writers can also handle
            // nested objects.
            var guids = new SenClassGuidPreparator().PrepareGuids(t.Model.AllObjects.Select(o => o.GetType()).Distinct());

            var full = JObject.Parse(JsonConvert.SerializeObject(t.Beam, new SenObjectJsonConverter(guids)));
            var flat = JObject.Parse(JsonConvert.SerializeObject(t.Beam, new SenObjectFlatJsonConverter(guids)));

            // The full writer puts the class GUID first, as the value of the first property.
            Assert.Equal(guids.TypeForGuid[typeof(SenStructuralCurveMember)], (Guid)full.Properties().First().Value);
            // The flat writer instead starts with a property named "Guid".
            Assert.Equal("Guid", flat.Properties().First().Name);
            Assert.Equal(t.Beam.CrossSection.Name, (string)full["CrossSection"]["Name"]);
            // The flat writer writes a nested object as just its name. The full writer writes the
            // whole object.
            Assert.Equal(t.Beam.CrossSection.Name, (string)flat["CrossSection"]);
        }

        [Fact]
        public void UnsupportedAttributes_WrittenAndReadBack_RestoreTheProperties()
        {
            var service = new SenUnSupportedAttributesService(
                new SenPropertyService(new SenObjectConfigurator(new ISenObjectConfiguration[] { new SenRelConnectsStructuralMemberConfiguration() })),
                new SenPropertyJsonService());
            var source = new TestModel(FormCode.I, LocalCoordinateSystem.CsysMain);
            var target = new TestModel(FormCode.I, LocalCoordinateSystem.CsysMain);
            // The target hinge shares the source's Id but has no ParentId, so only the read-back
            // can restore it.
            target.Hinge.Id = source.Hinge.Id;
            target.Hinge.ParentId = null;
            // This is called after the Id change and before anything looks the hinge up by GUID.
            target.Model.UpdateItemForGuid();

            // A unique sub-folder, deleted afterwards together with its contents.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "unsupported.json");
            service.WriteNotSupportedJson(path, source.Model);
            service.ReadNotSupportedJson(path, target.Model);
            Directory.Delete(Path.GetDirectoryName(path), true);

            Assert.Equal(source.Hinge.ParentId, target.Hinge.ParentId);
        }

        [Fact]
        public void Colors_FollowTheThickness()
        {
            var thin = new SenStructuralSurfaceMemberBuilder().Build();
            // Thin is set to 50 mm, while thick keeps the builder's thickness. The two are
            // expected to get different colours.
            thin.Thickness.ThicknessFirst = Length.FromMillimeters(50);
            var thick = new SenStructuralSurfaceMemberBuilder().Build();
            var model = new SenModel();
            model.Add(thin, thick);

            new SenModelColorService(new SenElementColorDataService(), new SenRandomColorCreator()).CreateColors(model);

            Assert.Equal(Color.LightGoldenrodYellow.ToUint(), thin.Color);
            Assert.Equal(Color.Yellow.ToUint(), thick.Color);
        }

        [Fact]
        public void CorrespondingAdmType_FromResemblesOrFromTheName()
        {
            var service = new CorrespondingTypeService();

            // A Sen type is matched either by resemblance to an analysis model type or by its name
            // without the "Sen" prefix.
            Assert.Equal(typeof(StructuralPointSupport), service.CorrespondingAdmTypeForSenType(typeof(SenStructuralPointSupportNode)));
            Assert.Equal(typeof(StructuralCurveAction<CurveStructuralReferenceOnBeam>), service.CorrespondingAdmTypeForSenType(typeof(SenStructuralCurveActionOnBeam)));
            Assert.Equal(typeof(FormCode), service.CorrespondingAdmTypeForSenType(typeof(SenFormCode)));
            // SenSubsoil has no counterpart, so the result is null.
            Assert.Null(service.CorrespondingAdmTypeForSenType(typeof(SenSubsoil)));
        }

        /// <summary>
        /// The only link between this class and FormCode is its name, so the name rule alone must
        /// map it.
        /// </summary>
        private sealed class SenFormCode
        {
        }
    }
}
