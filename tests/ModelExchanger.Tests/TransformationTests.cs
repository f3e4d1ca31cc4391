/*
 * Checks how the cross-section transformation service reshapes small models built by TestModel,
 * depending on the section's form code, the model's original local coordinate system and the
 * cross-section type. An export pass either swaps a member's end nodes and carries its
 * eccentricity, rotation, loads and hinge over to the new direction, or leaves them alone. An
 * import pass undoes an export. Each test builds its own model, runs TransformCrossSections with
 * one workflow, and reads the changed objects back in place through TestModel's references.
 */
using System;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Contracts.Modification;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Implementation.Modification;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using DataModelDataAccess;
using Xunit;

namespace ModelExchanger.Tests
{
    public class TransformationTests
    {
        /// <summary>
        /// xUnit makes a new class instance for every test, so each test gets its own service.
        /// </summary>
        private readonly SenModelTransformationService service = new SenModelTransformationService();

        [Fact]
        public void ExportThenImport_SwapsBeamAndItsLoads_AndRestoresThem()
        {
            // A Cee section under group one (CsysPrincipal) has its nodes swapped.
            var t = new TestModel(FormCode.Cee, LocalCoordinateSystem.CsysPrincipal);

            // Export changes the model in place; nothing is returned, so the assertions below read
            // the same objects TestModel handed out.
            service.TransformCrossSections(t.Model, SenObjectTransformationWorkflow.Export);

            // Assert.Same checks reference identity: the member's first node must be the original
            // end node object, not a copy with equal values.
            Assert.Same(t.End, t.FirstNode);
            // The import assertion below shows the starting eccentricity is 0.1, so export flips
            // its sign to -0.1.
            Assert.Equal(-0.1, t.Beam.EccentricityEy);
            // The rotation 0.5 becomes π − 0.5 ≈ 2.6416; twelve decimals allow for floating-point
            // rounding.
            Assert.Equal(Math.PI - 0.5, t.Beam.LCSRotation, 12);
            Assert.Equal(Origin.SectionEdge, t.LineLoad.Origin);
            // Import restores -1000 and -2000 below, so export flips both line load values to
            // positive and also gives the load an eccentricity of -0.05.
            Assert.Equal(new[] { 1000.0, 2000.0, -0.05 }, new[] { t.LineLoad.Value1, t.LineLoad.Value2, t.LineLoad.EccentricityEy });
            Assert.Equal(Origin.SectionEdge, t.PointLoad.Origin);
            Assert.Equal(-5000, t.PointLoad.Value); // local Z keeps its sign
            // The hinge follows the swapped nodes, so a hinge at the start now sits at the end.
            Assert.Equal(Position.End, t.Hinge.Position);

            // Import on the exported model must undo each change made above.
            service.TransformCrossSections(t.Model, SenObjectTransformationWorkflow.Import);

            // The original start node object is first again.
            Assert.Same(t.Start, t.FirstNode);
            Assert.Equal(0.1, t.Beam.EccentricityEy);
            Assert.Equal(0.5, t.Beam.LCSRotation, 12);
            Assert.Equal(new[] { -1000.0, -2000.0 }, new[] { t.LineLoad.Value1, t.LineLoad.Value2 });
            // Export moved the point load's origin to SectionEdge; import brings it back to
            // MainAxis.
            Assert.Equal(Origin.MainAxis, t.PointLoad.Origin);
            Assert.Equal(Position.Start, t.Hinge.Position);
        }

        /// <summary>
        /// Each row gives a form code, the original coordinate system, the section type and whether
        /// export should swap. Channel swaps under CsysMain but not under CsysPrincipal, a
        /// parametric Zee swaps under CsysPrincipal, and a general section with no form code swaps
        /// only under CsysMain.
        /// </summary>
        [Theory]
        [InlineData(FormCode.Channel, LocalCoordinateSystem.CsysMain, CrossSectionType.Manufactured, true)]
        [InlineData(FormCode.Channel, LocalCoordinateSystem.CsysPrincipal, CrossSectionType.Manufactured, false)]
        [InlineData(FormCode.Zee, LocalCoordinateSystem.CsysPrincipal, CrossSectionType.Parametric, true)]
        [InlineData(null, LocalCoordinateSystem.CsysMain, CrossSectionType.General, true)]
        [InlineData(null, LocalCoordinateSystem.CsysPrincipal, CrossSectionType.General, false)]
        public void Export_SwapsNodesOnlyWhereTheShapeAndConventionAskForIt(FormCode? formCode, LocalCoordinateSystem lcs, CrossSectionType type, bool swapped)
        {
            var t = new TestModel(formCode, lcs, type);

            service.TransformCrossSections(t.Model, SenObjectTransformationWorkflow.Export);

            // The swapped flag picks which original node object must come first.
            Assert.Same(swapped ? t.End : t.Start, t.FirstNode);
            // The hinge position must agree with the node choice in each row.
            Assert.Equal(swapped ? Position.End : Position.Start, t.Hinge.Position);
        }

        [Fact]
        public void USection_IsRotatedNotSwapped()
        {
            // USection under CsysMain is the case that rotates the member instead of swapping its
            // nodes.
            var t = new TestModel(FormCode.USection, LocalCoordinateSystem.CsysMain);

            service.TransformCrossSections(t.Model, SenObjectTransformationWorkflow.Export);

            Assert.Same(t.Start, t.FirstNode);
            // The rotation 0.5 becomes 0.5 − π ≈ -2.6416, the opposite turn to the Cee case's π −
            // 0.5.
            Assert.Equal(0.5 - Math.PI, t.Beam.LCSRotation, 12);
            // With no swap, the line load keeps its MainAxis origin.
            Assert.Equal(Origin.MainAxis, t.LineLoad.Origin);
        }

        [Fact]
        public void ManufacturedSectionWithoutFormCode_Throws()
        {
            // The two-argument constructor leaves the section type at TestModel's default, here
            // with no form code at all.
            var t = new TestModel(null, LocalCoordinateSystem.CsysMain);

            // Export must throw ArgumentOutOfRangeException instead of choosing a transformation.
            Assert.Throws<ArgumentOutOfRangeException>(() => service.TransformCrossSections(t.Model, SenObjectTransformationWorkflow.Export));
        }

        [Fact]
        public void SwappedRib_ChangesSideAndWidths()
        {
            // A general section with no form code under CsysMain matches a theory row that swaps,
            // so this rib is expected to be swapped too.
            var crossSection = new SenStructuralCrossSection { Id = Guid.NewGuid(), Name = "CS", CrossSectionType = CrossSectionType.General };
            var rib = new SenStructuralCurveMemberRibBuilder().WithCrossSection(crossSection).WithPosition(RibShape.Left).Build();
            var model = new SenModel();
            // The model information carries the original coordinate system that the service reads
            // to decide the swap.
            model.Add(new SenModelInformation { Id = Guid.NewGuid(), Name = "Info", OriginalLocalCoordinateSystem = LocalCoordinateSystem.CsysMain }, rib);
            // The widths are taken before export so they can be compared after the swap.
            var left = rib.WidthLeftForCheck;
            var right = rib.WidthRightForCheck;

            service.TransformCrossSections(model, SenObjectTransformationWorkflow.Export);

            Assert.Equal(RibShape.Right, rib.Position);
            // Swapping the rib exchanges its left and right widths as well as its side.
            Assert.Equal(new[] { right, left }, new[] { rib.WidthLeftForCheck, rib.WidthRightForCheck });
        }
    }
}
