/*
 * Groups three lists, vertices, edges and planes, each starting empty and replaceable through its
 * setter.
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public sealed class SenSolid3D
    {
        public IList<SenSolid3DPoint> Vertices { get; set; } = new List<SenSolid3DPoint>();
        public IList<SenSolid3DEdge> Edges { get; set; } = new List<SenSolid3DEdge>();
        public IList<SenSolid3DPlane> Planes { get; set; } = new List<SenSolid3DPlane>();
    }
}
