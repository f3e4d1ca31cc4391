/*
 * Describes a mesh face by indexes into a vertex list, kept as one or more loops. The constructor
 * sets the first loop with at least three indexes, and the AddLoop methods append further loops of
 * at least one index, optionally reversed. Equality and hashing compare the loops in order,
 * element by element, so the same indexes in another loop order or from another start position
 * count as a different face.
 */
using CSInfrastructure.CodeContracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Geometry
{
    public sealed class Face : IEquatable<Face>
    {
        /// <summary>
        /// One int array per loop. The array passed to the params overload of AddLoop or to
        /// ReplaceVertices is stored as is, not copied, so later changes by the caller show up in
        /// the face.
        /// </summary>
        private readonly List<int[]> vertexIndexes;

        /// <summary>
        /// Flattens all loops into a new list on each call, first loop first; for example, loops
        /// (0,1,2) and (3,4) give 0,1,2,3,4.
        /// </summary>
        public IReadOnlyList<int> VertexIndexes => this.vertexIndexes.SelectMany(index => index).ToList().AsReadOnly();

        /// <summary>
        /// Read-only as a list, but the arrays inside are the stored ones and can still be written
        /// to.
        /// </summary>
        public IReadOnlyList<int[]> Loops => this.vertexIndexes.AsReadOnly();

        public Face(IReadOnlyList<int> vertexIndexes)
        {
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            Guard.HasAtLeastNElements(vertexIndexes, 3, nameof(vertexIndexes));

            // Copied, so the caller's list stays independent of the face.
            this.vertexIndexes = new List<int[]> { vertexIndexes.ToArray() };
        }

        public void AddLoop(params int[] vertexIndexes)
        {
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            Guard.HasAtLeastNElements(vertexIndexes, 1, nameof(vertexIndexes));

            this.vertexIndexes.Add(vertexIndexes);
        }

        public void AddLoop(IReadOnlyList<int> vertexIndexes)
        {
            AddLoop(vertexIndexes.ToArray());
        }

        public void AddLoopReversed(params int[] vertexIndexes)
        {
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            Guard.HasAtLeastNElements(vertexIndexes, 1, nameof(vertexIndexes));

            // Stores a reversed copy and leaves the caller's array in its original order.
            this.vertexIndexes.Add(vertexIndexes.Reverse().ToArray());
        }

        public void AddLoopReversed(IReadOnlyList<int> vertexIndexes)
        {
            AddLoopReversed(vertexIndexes.ToArray());
        }

        /// <summary>
        /// Replaces one whole loop with the given array, stored without copying; index 0 is the
        /// loop set by the constructor.
        /// </summary>
        public void ReplaceVertices(int loopIndex, int[] vertexIndexes)
        {
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            Guard.HasAtLeastNElements(vertexIndexes, 1, nameof(vertexIndexes));
            Guard.IsInRange(loopIndex, 0, this.vertexIndexes.Count, nameof(loopIndex));

            this.vertexIndexes[loopIndex] = vertexIndexes;
        }

        /// <summary>
        /// Two nulls are equal; otherwise Equals decides, and it returns false for a null right
        /// side.
        /// </summary>
        public static bool operator ==(Face face, Face other)
        {
            if (face is null)
            {
                return other is null;
            }

            return face.Equals(other);
        }

        public static bool operator !=(Face face, Face other)
        {
            if (face is null)
            {
                return !(other is null);
            }

            return !face.Equals(other);
        }

        /// <summary>
        /// Loop counts must match, then each loop must hold the same indexes in the same order; the
        /// loop stops at the first mismatch.
        /// </summary>
        public bool Equals(Face other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var result = this.Loops.Count == other.Loops.Count;

            for (var i = 0; i < this.Loops.Count && result; i++)
            {
                var thisLoop = this.Loops[i];
                var otherLoop = other.Loops[i];
                result = thisLoop.SequenceEqual(otherLoop);
            }
            return result;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((Face)obj);
        }

        /// <summary>
        /// Mixes in each loop position and then its indexes with factor 23, wrapping on overflow.
        /// Equal faces hash equally, and the value changes whenever a loop is added or replaced.
        /// Example: one loop (0,1,2) gives 0, then 0, 1, and finally 1*23+2=25.
        /// </summary>
        public override int GetHashCode()
        {
            var code = 0;
            for (var j = 0; j < this.Loops.Count; j++)
            {
                var loop = this.Loops[j];
                unchecked
                {
                    code = code * 23 + j.GetHashCode();
                    foreach (var index in loop)
                    {
                        code = code * 23 + index.GetHashCode();
                    }
                }
            }

            return code;
        }

        /// <summary>
        /// Writes each loop in parentheses, for example (0,1,2),(3,4).
        /// </summary>
        public override string ToString()
        {
            return string.Join(",", this.vertexIndexes.Select(index => "(" + string.Join(",", index) + ")"));
        }
    }
}
