/*
 * Maps each point to a stored point and an integer index, with key lookup delegating to
 * SenSolid3DPoint equality and hashing, so keys are found by coordinates rather than by reference.
 * KeysInOrder is a separate list kept beside the dictionary that nothing here fills, so callers
 * keep it in step with the entries.
 */
using System;
using System.Collections.Generic;
using CSInfrastructure.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public class SenSolid3DPointDictionaryValue
    {
        public SenSolid3DPointDictionaryValue(SenSolid3DPoint point, int index)
        {
            Point = Guard.IsNotNull(point, nameof(point));
            Index = index;
        }

        public SenSolid3DPoint Point { get; }

        public int Index { get; }
    }

    /// <summary>
    /// Two nulls are equal and null hashes to 0; one null is never equal to a point.
    /// </summary>
    public class SenSolid3DPointKeyComparer : IEqualityComparer<SenSolid3DPoint>
    {
        public bool Equals(SenSolid3DPoint first, SenSolid3DPoint second)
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

        public int GetHashCode(SenSolid3DPoint obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return obj.GetHashCode();
        }
    }

    public class SenSolid3DPointMapData : Dictionary<SenSolid3DPoint, SenSolid3DPointDictionaryValue>
    {
        public SenSolid3DPointMapData() : base(new SenSolid3DPointKeyComparer())
        {
        }

        public IList<SenSolid3DPoint> KeysInOrder
        {
            get => keysInOrder;
            // Rejects null, so the list starts empty and stays non-null.
            set => keysInOrder = Guard.IsNotNull(value, "NO null");
        }

        private IList<SenSolid3DPoint> keysInOrder = new List<SenSolid3DPoint>();
    }
}
