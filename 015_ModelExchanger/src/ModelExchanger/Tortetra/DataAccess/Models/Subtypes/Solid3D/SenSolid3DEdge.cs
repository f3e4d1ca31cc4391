using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CSInfrastructure.CodeContracts;
using ModelExchanger.Shared.Models.Infrastructure;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    /// <summary>
    /// Edge given as a polyline of points. Two edges are equal when their points match in the same
    /// or in reversed order.
    /// </summary>
    public sealed class SenSolid3DEdge : IEquatable<SenSolid3DEdge>
    {
        /// <summary>
        /// Creates a new instance of <see cref="SenSolid3DEdge"/>
        /// </summary>
        /// <param name="nodes">node coordinates indices</param>
        public SenSolid3DEdge(IReadOnlyList<SenSolid3DPoint> nodes)
        {
            // At least two points are required; the list is stored as passed, not copied.
            Guard.HasAtLeastNElements(nodes, 2, nameof(nodes));
            Nodes = nodes;
        }

        public SenSolid3DEdge(SenSolid3DPoint first, SenSolid3DPoint second)
        {
            Guard.IsNotNull(first, nameof(first));
            Guard.IsNotNull(second, nameof(second));
            Nodes = new List<SenSolid3DPoint>(new[] { first, second });
        }
        /// <summary>
        /// gets the point list to describe the polyline
        /// </summary>
        public IReadOnlyList<SenSolid3DPoint> Nodes { get; }

        /// <summary>
        /// creates a reverse <see cref="SenSolid3DEdge"/>, but do not change the initial one
        /// </summary>
        public SenSolid3DEdge CreateReverseEdge()
        {
            // Builds a new edge from a reversed copy of the points. The original edge keeps its
            // order.
            return new SenSolid3DEdge(Nodes.Reverse().ToList());
        }

        public override string ToString()
        {
            string ret = "";
            foreach (var point in Nodes)
            {
                ret += point.ToString();
                ret += "|";
            }
            if (ret.Length > 0)
            {
                ret = ret.Remove(ret.Length - 1);
            }
            // The hash is added so that edges in reversed direction print different point orders
            // but the same hash.
            ret += "_hash:"+this.GetHashCode().ToString(CultureInfo.InvariantCulture);
            return ret;
        }
        public bool Equals(SenSolid3DEdge other)
        {
            return Equals(other, true);
        }
        public override bool Equals(object obj)
        {
            if (EquatableHelp.CheckObjectReference(this, obj))
            {
                return true;
            }
            return obj is SenSolid3DEdge other && Equals(other, false);
        }
        /// <summary>
        /// if checkReference is true, the Object is tested for the equal reference, if the have the reference the test is true
        /// other it may return false although they are equal -> better performance
        /// </summary>
        /// <param name="other"></param>
        /// <param name="checkReference"></param>
        private bool Equals(SenSolid3DEdge other, bool checkReference)
        {
            if (checkReference && EquatableHelp.CheckObjectReference(this, other))
            {
                return true;
            }
            // Serves only as a count check before the element-wise comparison. If the counts
            // differ, the edges are not equal.
            if (!EquatableHelp.EqualIEnumerable(Nodes, other.Nodes))
            {
                return false;
            }
            //here are equal numbers of points
            //test forward comparision
            if (ComparePoints(Nodes, other.Nodes))
            {
                return true;
            }
            //testing reverse comparision
            if (ComparePoints(Nodes, other.Nodes.Reverse().ToList()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// test if the points in order are correct
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        private static bool ComparePoints(IReadOnlyList<SenSolid3DPoint> first, IReadOnlyList<SenSolid3DPoint> second)
        {
            for (int i = 0; i < first.Count; i++)
            {
                if (!first.ElementAt(i).Equals(second.ElementAt(i)))
                {
                    return false;
                }
            }
            return true;
        }
        public override int GetHashCode()
        {
            unchecked
            {
                // Adding the forward and reversed hashes makes the hash independent of direction,
                // which equality in both directions needs. Overflow wraps because the block is
                // unchecked.
                return GetHashCodeNodes(Nodes)+GetHashCodeNodes(Nodes.Reverse().ToList());   
            }
        }

        private static int GetHashCodeNodes(IReadOnlyList<SenSolid3DPoint> first)
        {
            unchecked
            {
                // First() needs at least one point; the constructors ensure two.
                int hashCode = first.First().GetHashCode();
                for (int index = 1; index < first.Count; index++)
                {
                    hashCode = (hashCode*397) ^ first.ElementAt(index).GetHashCode();
                }
                return hashCode;
            }   
        }
    }
}
