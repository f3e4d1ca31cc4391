/*
 * Stores internal forces on two-dimensional members, each tied to a member, a section and a load
 * combination and holding mx, my, mxy, vx and vy; the second Add builds one from those values and
 * stores it without returning it.
 */
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Member2dInternalForces : ProjectCollectionBase
    {
        public void Add(Member2dInternalForce mem2dInternalForce)
        {
            base.Add(mem2dInternalForce);
        }

        public void Add(Int32 id, String member, String section, String loadCombination, Double mx, Double my, Double mxy, Double vx, Double vy)
        {
            Member2dInternalForce mem2dInternalForce = new Member2dInternalForce(id, member, section, loadCombination, mx, my, mxy, vx, vy);
            base.Add(mem2dInternalForce);
        }
    }
}
