/*
 * Bundles planes, edges and vertices into one object; the constructor rejects null for each of the
 * three lists, and the get-only properties cannot be reassigned afterwards.
 */
using System.Collections.Generic;
using CSInfrastructure.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public class Solid3DPlanesToSenConversion
    {
        public Solid3DPlanesToSenConversion(IList<SenSolid3DPlane> planes, IList<SenSolid3DEdge> edges, IList<SenSolid3DPoint> vertexes)
        {
            Vertexes = Guard.IsNotNull(vertexes, nameof(vertexes));
            Planes = Guard.IsNotNull(planes, nameof(planes));
            Edges = Guard.IsNotNull(edges, nameof(edges));
        }
        public IList<SenSolid3DPlane> Planes { get; }
        public IList<SenSolid3DEdge> Edges { get; }
        public IList<SenSolid3DPoint> Vertexes { get; }
    }
}
