using System;
using System.Linq;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tests
{
    /// <summary>
    /// A beam on two nodes with a line load, a point load and a hinge at its start.
    /// </summary>
    internal sealed class TestModel
    {
        public SenModel Model { get; } = new SenModel();
        public SenStructuralPointConnection Start { get; }
        public SenStructuralPointConnection End { get; }
        public SenStructuralCurveMember Beam { get; }
        public SenStructuralCurveActionOnBeam LineLoad { get; }
        public SenStructuralPointActionOnBeam PointLoad { get; }
        public SenRelConnectsStructuralMember Hinge { get; }

        public TestModel(FormCode? formCode, LocalCoordinateSystem originalLcs, CrossSectionType type = CrossSectionType.Manufactured)
        {
            // Together with the form code, the original local coordinate system decides whether
            // export swaps the beam's nodes.
            var info = new SenModelInformation { Id = Guid.NewGuid(), Name = "Info", OriginalLocalCoordinateSystem = originalLcs };
            Start = new SenStructuralPointConnectionBuilder().WithXYZ(0, 0, 0).Build();
            End = new SenStructuralPointConnectionBuilder().WithXYZ(5, 0, 0).Build();
            var crossSection = SenStructuralCrossSectionBuilder.Create();
            // A null form code is allowed here. For a manufactured section, export throws in that
            // case.
            crossSection.FormCode = formCode;
            crossSection.CrossSectionType = type;
            // Eccentricity and rotation are non-zero so a swap shows: export turns 0.1 into -0.1
            // and 0.5 into pi - 0.5.
            Beam = new SenStructuralCurveMember
            {
                Id = Guid.NewGuid(), Name = "B1", CrossSection = crossSection,
                Curves = new SenCurveBuilder().WithNodes(new[] { Start, End }).QuickBuild(1, 1).ToList(),
                EccentricityEy = 0.1, LCSType = CurveLCSType.CustomPlus, LCSRotation = 0.5
            };
            var loadCase = new SenStructuralLoadCase { Id = Guid.NewGuid(), Name = "LC1" };
            // The two values differ and act in local Y, whose sign export flips: -1000 becomes
            // 1000.
            LineLoad = new SenStructuralCurveActionOnBeam
            {
                Id = Guid.NewGuid(), Name = "LL1", LoadCase = loadCase, ReferenceMember = Beam, Direction = ActionDirection.Y,
                CoordinateSystem = CoordinateSystem.Local, Origin = Origin.MainAxis, Value1 = -1000, Value2 = -2000, EccentricityEy = 0.05
            };
            // This load acts in local Z, which keeps its sign on export. It has no load case.
            PointLoad = new SenStructuralPointActionOnBeam
            {
                Id = Guid.NewGuid(), Name = "PL1", ReferenceMember = Beam, Direction = ActionDirection.Z,
                CoordinateSystem = CoordinateSystem.Local, Origin = Origin.MainAxis, Value = -5000
            };
            // The random ParentId lets the unsupported-attribute round trip be checked. The Start
            // position shows a swap as End.
            Hinge = new SenRelConnectsStructuralMember { Id = Guid.NewGuid(), Name = "H1", Member = Beam, Position = Position.Start, ParentId = Guid.NewGuid() };
            // Everything the beam and the loads refer to is added too, including the material and
            // the cross-section.
            Model.Add(info, Start, End, crossSection.Material, crossSection, Beam, loadCase, LineLoad, PointLoad, Hinge);
        }

        /// <summary>
        /// The node where the beam's first curve starts. A swap changes it from Start to End.
        /// </summary>
        public SenStructuralPointConnection FirstNode => Beam.Curves.First().NodeStart;
    }
}
