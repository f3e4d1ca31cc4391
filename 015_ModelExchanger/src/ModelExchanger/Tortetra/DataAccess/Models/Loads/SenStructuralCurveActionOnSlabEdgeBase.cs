/*
 * Abstract base for actions on a slab edge. It holds three required geometry references for
 * surface, opening and region, an optional internal edge, and an integer Edge index.
 */
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    public abstract class SenStructuralCurveActionOnSlabEdgeBase : SenStructuralCurveActionBase, IHasSenEdgeIndex
    {
        [SenGeomReference] public SenStructuralSurfaceMember Surface { get; set; }

        [SenGeomReference] public SenStructuralSurfaceMemberOpening Opening { get; set; }

        [SenGeomReference] public SenStructuralSurfaceMemberRegion Region { get; set; }


        /// <summary>
        /// InternalEdge alone is marked optional, and Edge starts at 0.
        /// </summary>
        [SenGeomReferenceOptional] public SenStructuralCurveEdge InternalEdge { get; set; }


        [SenProperty("85F8CE07-AF66-4b70-8861-2B6DFD899DAE")]
        public int Edge { get; set; }
    }
}
