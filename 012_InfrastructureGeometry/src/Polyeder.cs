using System;
using System.Collections.Generic;
using System.Linq;
using CSInfrastructure.CodeContracts;

namespace Infrastructure.Geometry
{
    /// <summary>
    /// Represents a polyeder by the points on its faces and connections between them. 
    /// </summary>
    /// <remarks>
    /// See https://en.wikipedia.org/wiki/Polyhedron
    /// </remarks>
    public sealed class Polyeder
    {
        /// <summary>
        /// Creates a new polyeder.
        /// </summary>
        /// <param name="color">Represents the color of the polyeder.</param>
        public Polyeder(uint color)
        {
            // Both dictionaries map an item to its insertion index. Faces refer to vertices by
            // their position in Vertices, so a key's position in the list must equal its stored
            // index. Nothing here ever removes an entry.
            this.vertices = new Dictionary<Point, int>();
            this.faces = new Dictionary<Face, int>();
            this.Color = color;
        }

        /// <summary>
        /// Merges a list of points in indexed form with an existing list of points. The existing list is updated with the new points and a remapping for indexes is returned.
        /// </summary>
        /// <typeparam name="T">Can be Point or Face.</typeparam>
        /// <param name="itemsToRemap">The new list to remap and case existing.</param>
        /// <param name="existing">List of items to add non existing item and update faces if the operation is not null.</param>
        /// <param name="operation">The operation to perform on each item before it is looked up.</param>
        /// <returns>A dictionary with key as original index and value as updated index.</returns>
        private IDictionary<int, int> RemapIndexes<T>(IReadOnlyList<T> itemsToRemap, Dictionary<T, int> existing, Action<T>? operation = null)
        {
            // Adds each item not yet present to existing under the next free index, and returns a
            // map from old position to new index. Example: existing holds A→0 and B→1; items [B,
            // C] give {0→1, 1→2}, and C is added as 2. Repeated items map to the same index.
            var remappedIndexes = new Dictionary<int, int>();
            for (int i = 0; i < itemsToRemap.Count; i++)
            {
                var item = itemsToRemap[i];
                // Runs before the lookup, so the key and its hash reflect the rewritten item.
                // Faces get their new vertex numbering first.
                if (operation != null)
                {
                    operation(item);
                }

                var newIndex = existing.Count;
                if (existing.ContainsKey(item))
                {
                    newIndex = existing[item];
                }
                else
                {
                    existing.Add(item, newIndex);
                }

                remappedIndexes.Add(i, newIndex);
            }

            return remappedIndexes;
        }

        /// <summary>
        /// Creates a new polyeder.
        /// </summary>
        /// <param name="color">Represents the color of the polyeder.</param>
        /// <param name="existingVertices">The existing vertices.</param>
        /// <param name="existingFaces">The existing faces.</param>
        public Polyeder(uint color, IReadOnlyList<Point> existingVertices, IReadOnlyList<Face> existingFaces)
            : this(color)
        {
            // Vertices must be remapped first because the face lambda reads vertexIndexRemapping.
            // Duplicate points collapse to one index, and faces that become equal after remapping
            // collapse as well.
            var vertexIndexRemapping = this.RemapIndexes(existingVertices, this.vertices);
            
            this.faces = new Dictionary<Face, int>();
            this.RemapIndexes(existingFaces, faces, (face) =>
            {
                for (int j = 0; j < face.Loops.Count; j++)
                {
                    var loop = face.Loops[j];
                    // Every vertex index in the loop must be a position in existingVertices, or
                    // the dictionary lookup throws.
                    int[] remappedLoop = loop.Select(vertexIndex => vertexIndexRemapping[vertexIndex]).ToArray();
                    face.ReplaceVertices(j, remappedLoop);
                }
            });
        }

        /// <summary>
        /// Gets the color that represents the polyeder.
        /// </summary>
        public uint Color { get; }

        /// <summary>
        /// Gets or sets the vertices. Each point is coupled to the order of addition.
        /// </summary>
        private Dictionary<Point, int> vertices { get; set; }

        /// <summary>
        /// Gets the vertices count.
        /// </summary>
        public int VerticesCount => this.vertices.Count;

        /// <summary>
        /// Gets the vertices.
        /// </summary>
        public IReadOnlyList<Point> Vertices => vertices.Keys.ToList().AsReadOnly();

        /// <summary>
        /// Gets the faces. Each face is coupled to the order of addition.
        /// </summary>
        private Dictionary<Face, int> faces { get; }

        /// <summary>
        /// Gets the faces count.
        /// </summary>
        public int FacesCount => this.faces.Count;

        /// <summary>
        /// Gets the faces.
        /// </summary>
        public IReadOnlyList<Face> Faces => faces.Keys.ToList().AsReadOnly();

        /// <summary>
        /// Adds a range of vertexes.
        /// </summary>
        /// <param name="vertices">The vertices.</param>
        /// <returns>The list of newly created vertex indexes for each vertex.</returns>
        public IReadOnlyList<int> AddVertex(params Point[] vertices)
        {
            var vertexIndexes = new List<int>();
            foreach (var vertex in vertices)
            {
                var vertexIndex = AddVertex(vertex);
                vertexIndexes.Add(vertexIndex);
            }

            return vertexIndexes.ToArray();
        }

        /// <summary>
        /// Adds the vertex.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <returns>The newly created vertex index</returns>
        public int AddVertex(double x, double y, double z)
        {
            var point = new Point(x, y, z);
            return this.AddVertex(point);
        }

        /// <summary>
        /// Adds the vertex.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <returns>The newly created vertex index</returns>
        public int AddVertex(UnitsNet.Length x, UnitsNet.Length y, UnitsNet.Length z)
        {
            var point = new Point(x, y, z);
            return this.AddVertex(point);
        }

        /// <summary>
        /// Adds the vertex.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>The newly created vertex index</returns>
        public int AddVertex(Point point)
        {
            // Duplicates are detected with Point's own equality and hash code. An existing point
            // keeps its first index, so the returned index is not always a new one.
            if (this.vertices.ContainsKey(point))
            {
                return this.vertices[point];
            }

            // Taken before Add, so indexes run 0, 1, 2, … in insertion order.
            var pointIndex = this.VerticesCount;
            this.vertices.Add(point, pointIndex);
            return pointIndex;
        }

        /// <summary>
        /// Adds the face.
        /// </summary>
        /// <param name="vertexIndexes">The vertex indexes.</param>
        /// <returns>The newly created face index</returns>
        public int AddFace(IReadOnlyList<int> vertexIndexes)
        {
            // A face needs at least three corners. Every index must name a vertex that was already
            // added, i.e. lie in 0..VerticesCount-1, so add vertices before faces.
            Guard.HasAtLeastNElements(vertexIndexes, 3, nameof(vertexIndexes));
            foreach (var vertexIndex in vertexIndexes)
            {
                Guard.IsInRange(vertexIndex, 0, this.VerticesCount - 1, nameof(vertexIndex));
            }

            var face = new Face(vertexIndexes.ToList());
            // An equal face returns its existing index instead of being added twice.
            if (this.faces.ContainsKey(face))
            {
                return this.faces[face];
            }

            var faceIndex = this.FacesCount;
            this.faces.Add(face, faceIndex);
            return faceIndex;
        }

        /// <summary>
        /// Adds the face.
        /// </summary>
        /// <param name="face">The face.</param>
        /// <returns>The newly created face index</returns>
        public int AddFace(Face face)
        {
            Guard.IsNotNull(face, nameof(face));
            // Unlike the list overload, this one does not check the corner count, only the range
            // of each index.
            foreach (var vertexIndex in face.VertexIndexes)
            {
                Guard.IsInRange(vertexIndex, 0, this.VerticesCount - 1,nameof(vertexIndex));
            }

            if (this.faces.ContainsKey(face))
            {
                return this.faces[face];
            }

            var faceIndex = this.FacesCount;
            this.faces.Add(face, faceIndex);
            return faceIndex;
        }

        /// <summary>
        /// Merges the specified Polyeder with this one.
        /// </summary>
        /// <param name="mergeWith">The polyeder to merge with.</param>
        public void Merge(Polyeder mergeWith)
        {
            Guard.IsNotNull(mergeWith, nameof(mergeWith));
            // Points of mergeWith that are already present here reuse their index; the rest are
            // appended. Faces of mergeWith use its own numbering, so they are rebuilt with the
            // remapped indexes before being added.
            var vertexIndexRemapping = this.RemapIndexes(mergeWith.Vertices, this.vertices);
            for (int i = 0; i < mergeWith.FacesCount; i++)
            {
                var faceToAdd = mergeWith.Faces[i];
                var remappedFace = new Face(faceToAdd.VertexIndexes.Select(vertexIndex => vertexIndexRemapping[vertexIndex]).ToList());
                this.AddFace(remappedFace);
            }
        }

        /// <summary>
        /// Adds an offset to a polyeder.
        /// </summary>
        /// <param name="originalPolyeder">The polyeder to add offset for.</param>
        /// <param name="offset">The offset to add to the polyeder.</param>
        /// <returns>The polyeder with the given offset.</returns>
        public static Polyeder AddOffSet(Polyeder originalPolyeder, Vector offset)
        {
            // Vertex i of the result is vertex i of the original moved by offset. The original
            // face indexes therefore still apply after the constructor remaps them.
            var points = new List<Point>(originalPolyeder.VerticesCount);

            for (int i = 0; i < originalPolyeder.VerticesCount; i++)
            {
                var point = originalPolyeder.Vertices[i];
                var newPoint = new Point(point.X + offset.X, point.Y + offset.Y, point.Z + offset.Z);
                points.Add(newPoint);
            }

            return new Polyeder(originalPolyeder.Color, points, originalPolyeder.Faces);
        }
    }
}
