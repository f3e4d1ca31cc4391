/*
 * Gives curve-member transformations a shared helper that reverses a member's geometry. Both the
 * order of its curves and the node order inside each curve are flipped, so the member runs from
 * its old end to its old start.
 */
using DataModelDataAccess.Subtypes;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public abstract class SenStructuralCurveMemberBaseTransformation<T> : SenObjectBaseTransformation<T>
        where T : ModelExchanger.Tortetra.DataAccess.Models.Model.SenStructuralCurveMemberBase
    {
        protected void ReverseNodes(ModelExchanger.Tortetra.DataAccess.Models.Model.SenStructuralCurveMemberBase member)
        {
            // The reversed curves are collected into a new list, and that list is assigned back to
            // the member after the loop.
            List<Curve> curves = member.Curves.Reverse().ToList();
            foreach (var curve in curves)
            {
                var nodes = curve.Nodes.Reverse();
                curve.Nodes = nodes;
            }
            member.Curves = curves;
        }
    }
}
