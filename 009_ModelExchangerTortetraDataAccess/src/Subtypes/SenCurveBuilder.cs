using System.Collections.Generic;
using System.Linq;
using CSInfrastructure.CodeContracts;
using CSInfrastructure.DataBuilders;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes
{
    /// <summary>
    /// Builds straight segments along a node list: the first build runs from node 0 to node 1,
    /// the next from node 1 to node 2, and so on; after the last node it runs back to the first,
    /// so as many builds as nodes close the outline.
    /// </summary>
    public sealed class SenCurveBuilder : BuilderBase<Curve, SenCurveBuilder>
    {
        private IReadOnlyList<SenStructuralPointConnection> nodes;
        private int segment;

        protected override string NamePrefix { get; } = "C";

        protected override Curve CreateModel()
        {
            // Without given nodes, two sample nodes make one segment.
            nodes ??= new SenStructuralPointConnectionBuilder().QuickBuild(2, 1).ToList();

            var start = nodes[segment % nodes.Count];
            var end = nodes[(segment + 1) % nodes.Count];
            segment++;
            return new Curve(CurveGeometricalShape.Segment, new[] { start, end });
        }

        public SenCurveBuilder WithNodes(IEnumerable<SenStructuralPointConnection> nodes)
        {
            this.nodes = Guard.HasAtLeastNElements(nodes, 2, nameof(nodes)).ToList();
            segment = 0;
            return this;
        }
    }
}
