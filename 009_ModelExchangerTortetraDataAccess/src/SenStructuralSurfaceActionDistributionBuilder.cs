/*
 * Builds surface action distribution models over a default closed triangle of three edges, with
 * fixed layer and local-axis values. Edges, attached 1D members and the load panel type can be
 * replaced through With methods. CreateModel sets the three type-selection properties from the
 * members: with no members they keep whatever the model type assigns, and with at least one member
 * all three become ByMembers.
 */
using CSInfrastructure.DataBuilders;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public sealed class SenStructuralSurfaceActionDistributionBuilder :
        BuilderBase<SenStructuralSurfaceActionDistribution, SenStructuralSurfaceActionDistributionBuilder>
    {
        #region Methods

        protected override string NamePrefix { get; } = "LP";

        #endregion

        #region Fields

        /// <summary>
        /// Passed to the model as given, without copying, so the model and the builder share the
        /// sequence.
        /// </summary>
        private IEnumerable<Curve> edges;

        /// <summary>
        /// Empty by default, which makes CreateModel skip the ByMembers selections.
        /// </summary>
        private IEnumerable<SenStructuralCurveMember> members1D = new List<SenStructuralCurveMember>();
        /// <summary>
        /// Stays at the enum's default value unless WithLoadPanelsType is called.
        /// </summary>
        private LoadPanelsTypeSurfaceActionDistribution loadPanelsType;

        #endregion

        #region Constructors

        public SenStructuralSurfaceActionDistributionBuilder()
        {
            // The triangle below needs at least three nodes, all made by a builder set to 0, 0, 0.
            var nodes = new SenStructuralPointConnectionBuilder()
                .WithXYZ(0, 0, 0)
                .QuickBuild(3, 1)
                .ToArray();

            // Edges run from node 0 to 1, 1 to 2 and 2 to 0, closing the outline.
            this.edges = new Curve[]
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

        #region Overrides of BuilderBase<SenStructuralSurfaceActionDistribution,SenStructuralSurfaceActionDistributionBuilder>

        protected override SenStructuralSurfaceActionDistribution CreateModel()
        {
            var model = new SenStructuralSurfaceActionDistribution
            {
                Name = this.Name,
                Layer = "Layer 2",
                LCSType = Member2DLCSType.ByMembers,
                LCSRotation = 1,
                LCSVectX = 2,
                LCSVectY = 3,
                LCSVectZ = 4,
                Edges = this.edges,
                Members1D = this.members1D,
                Id = this.Id,
                LoadPanelsType = this.loadPanelsType
            };

            // Count enumerates the members sequence once per build; if WithMembers1D set it to
            // null, Count throws ArgumentNullException here. Example: the default empty list
            // returns the model with the type selections untouched, while a single member sets all
            // three to ByMembers.
            if (model.Members1D.Count() == 0)
                return model;
            
            model.TypeSelectionNodes = TypeSelectionSurfaceActionDistribution.ByMembers;
            model.TypeSelectionEdges = TypeSelectionSurfaceActionDistribution.ByMembers;
            model.TypeSelectionBeams = TypeSelectionSurfaceActionDistribution.ByMembers;

            return model;
        }

        #endregion

        #region With methods

        public SenStructuralSurfaceActionDistributionBuilder
            WithLoadPanelsType(LoadPanelsTypeSurfaceActionDistribution loadPanelsTypeIn)
        {
            this.loadPanelsType = loadPanelsTypeIn;
            return this;
        }

        public SenStructuralSurfaceActionDistributionBuilder WithEdges(IEnumerable<Curve> value)
        {
            this.edges = value;
            return this;
        }


        public SenStructuralSurfaceActionDistributionBuilder WithMembers1D(
            IEnumerable<SenStructuralCurveMember> members1DIn)
        {
            // No check links the members to the edges; only whether the sequence has any members
            // decides the selections.
            this.members1D = members1DIn;
            return this;
        }

        #endregion
    }
}
