/*
 * Maps each edge to a stored edge and an integer index, with key lookup delegating to
 * SenSolid3DEdge equality and hashing; that hash is the same for either node order, and its
 * equality also tries the reversed order. KeysInOrder is a separate list kept beside the
 * dictionary that nothing here fills, so callers keep it in step with the entries.
 */
using System;
using System.Collections.Generic;
using CSInfrastructure.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public class SenSolid3DEdgeDictionaryValue
    {
        public SenSolid3DEdgeDictionaryValue(SenSolid3DEdge edge, int index)
        {
            Edge = Guard.IsNotNull(edge, nameof(edge));
            Index = index;
        }

        public SenSolid3DEdge Edge { get; }

        public int Index { get; }
    }

    /// <summary>
    /// Two nulls are equal and null hashes to 0; one null is never equal to an edge.
    /// </summary>
    public class SenSolid3DEdgeKeyComparer : IEqualityComparer<SenSolid3DEdge>
    {
        public bool Equals(SenSolid3DEdge first, SenSolid3DEdge second)
        {
            if (first == null && second == null)
            {
                return true;
            }
            if (first == null || second == null)
            {
                return false;
            }
            return first.Equals(second);
        }

        public int GetHashCode(SenSolid3DEdge obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return obj.GetHashCode();
        }
    }

    public class SenSolid3DEdgeMapData : Dictionary<SenSolid3DEdge, SenSolid3DEdgeDictionaryValue>
    {
        public SenSolid3DEdgeMapData() : base(new SenSolid3DEdgeKeyComparer())
        {
        }

        public IList<SenSolid3DEdge> KeysInOrder
        {
            get => keysInOrder;
            set => keysInOrder = Guard.IsNotNull(value, "NO null");
        }

        private IList<SenSolid3DEdge> keysInOrder = new List<SenSolid3DEdge>();
    }
}
