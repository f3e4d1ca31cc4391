/*
 * Builds rib curve-member models from fixed defaults: a triangle of three segment curves over
 * three nodes, a default cross section and host surface, and width values that WithWidth rewrites.
 * The constructor creates the geometry, the With methods replace single fields, and CreateModel
 * copies the current field values into a new SenStructuralCurveMemberRib. WithWidth depends on
 * earlier state, because the position and rib-width fields choose which of the six width fields it
 * writes, so call WithPosition and WithRibWidth before WithWidth. The same width values feed both
 * the check and the forces properties of the model.
 */
using CSInfrastructure.CodeContracts;
using CSInfrastructure.DataBuilders;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using System;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class SenStructuralCurveMemberRibBuilder : BuilderBase<SenStructuralCurveMemberRib, SenStructuralCurveMemberRibBuilder>
    {
        #region Constructors

        public SenStructuralCurveMemberRibBuilder()
        {
            // The array is indexed up to 2 below, so it must hold at least three nodes, all made
            // by a builder set to 0, 0, 0.
            var nodes = new SenStructuralPointConnectionBuilder()
                .WithXYZ(0, 0, 0)
                .QuickBuild(3, 1)
                .ToArray();

            // Three segments join node 0 to 1, 1 to 2 and 2 back to 0, so the default outline is
            // closed and each node is shared by two curves.
            this.curves = new Curve[]
            {
                new Curve(CurveGeometricalShape.Segment, new[]
                {
                    nodes[0],
                    nodes[1],
                }),
                new Curve(CurveGeometricalShape.Segment, new[]
                {
                    nodes[1],
                    nodes[2],
                }),
                new Curve(CurveGeometricalShape.Segment, new[]
                {
                    nodes[2],
                    nodes[0],
                })
            };
        }

        #endregion

        #region Methods

        protected override string NamePrefix { get; } = "Rib";

        #endregion

        #region Overrides of BuilderBase<SenStructuralCurveMemberRib,SenStructuralCurveMemberRibBuilder>

        protected override SenStructuralCurveMemberRib CreateModel()
        {
            // Curves is copied into a new list with ToList on each build, while css, surface,
            // results and internalNodes are passed as the same instances, so models built from one
            // builder share those objects.
            var model = new SenStructuralCurveMemberRib
            {
                Id = this.Id,
                Name = this.Name,
                CrossSection = this.css,
                Curves = this.curves.ToList(),
                Member2D = this.surface,
                Type = Member1DType.RIBMemberC,
                Behaviour = CurveBehaviour.Standard,
                Layer = "Layer2",
                Length = 5.223,
                Color = 0X00FF0000,
                BucklingLength = "B123",

                WidthForCheck = this.width,
                WidthLeftForCheck = this.widthLeft,
                WidthRightForCheck = this.widthRight,
                WidthForForces = this.width,
                WidthLeftForForces = this.widthLeft,
                WidthRightForForces = this.widthRight,
                WidthForCheckLength = this.widthLength,
                WidthLeftForCheckLength = this.widthLeftLength,
                WidthRightForCheckLength = this.widthRightLength,
                WidthForForcesLength = this.widthLength,
                WidthLeftForForcesLength = this.widthLeftLength,
                WidthRightForForcesLength = this.widthRightLength,
                EffectiveWidth = this.effectiveWidth,
                TypeOfConnection = TypeOfConnection.Semi_Rigid,
                Alignment = RibAlignment.Edge,
                Position = this.position,

                Results = this.results,
                EccentricityEz = new Length(2, LengthUnit.Meter),
                InternalNodes = this.internalNodes,
                ParentId = this.parentId
            };

            return model;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Holds whatever sequence WithNodes or WithCurves gave; it is enumerated only when
        /// CreateModel calls ToList.
        /// </summary>
        private IEnumerable<Curve> curves;

        /// <summary>
        /// Only the value WidthYes sends WithWidth to the length fields; any other value sends it
        /// to the plain width fields.
        /// </summary>
        private RibWidth effectiveWidth;

        /// <summary>
        /// The default cross section and the host surface on the next field are built once when the
        /// builder is created, not on each build.
        /// </summary>
        private SenStructuralCrossSection css =
            new SenStructuralCrossSectionBuilder()
                .Build();

        private SenStructuralSurfaceMember surface = new SenStructuralSurfaceMemberBuilder().Build();

        private IReadOnlyCollection<SenResult1DBase> results =
            new List<SenResult1DBase>();

        private IReadOnlyList<SenStructuralPointConnection> internalNodes =
            Array.Empty<SenStructuralPointConnection>();

        /// <summary>
        /// These defaults last only until the first WithWidth call, which zeroes all six fields
        /// before writing one or two of them.
        /// </summary>
        private double width = 1.1;
        private double widthLeft = 4.4;
        private double widthRight = 2.2;
        private double widthLength = 3.3;
        private double widthLeftLength = 5.5;
        private double widthRightLength = 6.6;
        private RibShape position = RibShape.EdgeBorder;
        /// <summary>
        /// Stays null unless WithParentId is called, so models carry no parent by default.
        /// </summary>
        private Guid? parentId;

        #endregion


        #region With methods

        /// <summary>
        /// Replaces the default triangle with curves made by SenCurveBuilder from the given nodes;
        /// count is passed to QuickBuild unchanged.
        /// </summary>
        public SenStructuralCurveMemberRibBuilder WithNodes(IEnumerable<SenStructuralPointConnection> nodes,
            int count)
        {
            this.curves = new SenCurveBuilder()
                .WithNodes(nodes)
                .QuickBuild(count, 1);

            return this;
        }

        public SenStructuralCurveMemberRibBuilder WithCrossSection(SenStructuralCrossSection css)
        {
            this.css = css;
            return this;
        }


        public SenStructuralCurveMemberRibBuilder WithCurves(IEnumerable<Curve> curves)
        {
            this.curves = curves;
            return this;
        }

        public SenStructuralCurveMemberRibBuilder WithMember2D(SenStructuralSurfaceMember surface)
        {
            this.surface = surface;
            return this;
        }

        public SenStructuralCurveMemberRibBuilder WithResults(IReadOnlyCollection<SenResult1DBase> results)
        {
            this.results = results;
            return this;
        }


        /// <summary>
        /// Example: after WithPosition(RibShape.LeftRight) and a rib width other than WidthYes,
        /// WithWidth(2.5) leaves widthLeft at 2.5 and the other five fields at 0, because value2 is
        /// null and falls back to 0. With RibShape.Right and WidthYes, WithWidth(4) sets only
        /// widthRightLength to 4.
        /// </summary>
        public SenStructuralCurveMemberRibBuilder WithWidth(double value, double? value2 = null)
        {
            // Clearing first means no width from an earlier call survives. If the position is not
            // one of the five handled shapes, the exception is thrown after the fields are already
            // zero.
            this.ClearAll();

            if (this.effectiveWidth == RibWidth.WidthYes)
            {
                this.HandleRibWidth(value, value2);
            }
            else
            {
                this.HandleRibNoWidth(value, value2);
            }

            return this;
        }

        /// <summary>
        /// Edge and EdgeBorder share the single width field; value2 is read only for LeftRight.
        /// </summary>
        private void HandleRibNoWidth(double value, double? value2)
        {
            if (this.position == RibShape.Edge || this.position == RibShape.EdgeBorder)
            {
                this.width = value;
            }
            else if (this.position == RibShape.Right)
            {
                this.widthRight = value;
            }
            else if (this.position == RibShape.Left)
            {
                this.widthLeft = value;
            }
            else if (this.position == RibShape.LeftRight)
            {
                this.widthLeft = value;
                this.widthRight = value2 ?? 0;
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mirrors HandleRibNoWidth but writes the length fields, so the plain width fields stay at
        /// the zero that ClearAll left.
        /// </summary>
        private void HandleRibWidth(double value, double? value2)
        {
            if (this.position == RibShape.Edge || this.position == RibShape.EdgeBorder)
            {
                this.widthLength = value;
            }
            else if (this.position == RibShape.Right)
            {
                this.widthRightLength = value;
            }
            else if (this.position == RibShape.Left)
            {
                this.widthLeftLength = value;
            }
            else if (this.position == RibShape.LeftRight)
            {
                this.widthLeftLength = value;
                this.widthRightLength = value2 ?? 0;
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        private void ClearAll()
        {
            this.width = 0;
            this.widthRight = 0;
            this.widthLeft = 0;

            this.widthLength = 0;
            this.widthRightLength = 0;
            this.widthLeftLength = 0;
        }


        public SenStructuralCurveMemberRibBuilder WithInternalNodes(
            IReadOnlyList<SenStructuralPointConnection> value)
        {
            this.internalNodes = value;
            return this;
        }

        public SenStructuralCurveMemberRibBuilder WithParentId(Guid parentId)
        {
            this.parentId = parentId;
            return this;
        }

        /// <summary>
        /// Changing the position after WithWidth does not move values already written; it only
        /// affects later WithWidth calls.
        /// </summary>
        public SenStructuralCurveMemberRibBuilder WithPosition(RibShape value)
        {
            this.position = value;
            return this;
        }

        /// <summary>
        /// Like the position, this must be set before WithWidth to choose between the plain and the
        /// length fields.
        /// </summary>
        public SenStructuralCurveMemberRibBuilder WithRibWidth(RibWidth value)
        {
            this.effectiveWidth = value;
            return this;
        }
        #endregion
    }
}
