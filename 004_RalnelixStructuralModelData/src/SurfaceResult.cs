/*
 * Collects surface results of two-dimensional members, per load case and per node.
 * MemberSurfaceResult maps load case names to SurfaceResult objects. Each SurfaceResult keeps two
 * separate maps from node name to SurfaceMeshResult, one for internal results and one for
 * reactions. All lookups are get-or-create: asking for an unknown name or coordinate adds an empty
 * entry and returns it, and callers then write values into the returned object.
 */
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.ModelData
{
    public class MemberSurfaceResult
    {
        public string MemberName { get; set; } = string.Empty;
        public int MemberId { get; set; }
      
        public Dictionary<string, SurfaceResult> ResultsCollection { get; set; } = new Dictionary<string, SurfaceResult>();

        /// <summary>
        /// A missing name first gets a new SurfaceResult, so repeated calls return the same
        /// instance. A null name throws from the dictionary.
        /// </summary>
        public SurfaceResult GetSurfaceResults(string loadCaseName)
        {
            if (!ResultsCollection.ContainsKey(loadCaseName))
            {
                ResultsCollection.Add(loadCaseName, new SurfaceResult(loadCaseName));
            }
            return ResultsCollection[loadCaseName];

        }
    }

    public class SurfaceResult
    {
        public string MemberName { get; set; } = string.Empty;

        public string LoadCaseName { get; set; } = string.Empty;
        
        public Dictionary<string, SurfaceMeshResult> SurfaceNodeResults { get; set; } = new Dictionary<string, SurfaceMeshResult>();

        public Dictionary<string, SurfaceMeshResult> SurfaceNodeReactions { get; set; } = new Dictionary<string, SurfaceMeshResult>();

        public SurfaceResult(string loadCaseName)
        {
            LoadCaseName = loadCaseName;
        }

        /// <summary>
        /// Adds the entry only when the name is new. An existing entry keeps its first coordinates
        /// even if X, Y and Z now differ.
        /// </summary>
        public SurfaceMeshResult GetSurfaceNodeResult(string nodeName, double X, double Y, double Z)
        {
            AddSurfaceNodeResult(nodeName, X, Y, Z);
            return SurfaceNodeResults[nodeName];
        }

        public SurfaceMeshResult GetSurfaceNodeResult(double X, double Y, double Z)
        {
            // Matches by exact floating-point equality on all three coordinates, so 1.0 and
            // 1.0000001 count as different nodes. The first matching entry found is returned.
            var targetRes = SurfaceNodeResults.Values.FirstOrDefault(res => res.Node.X == X && res.Node.Y == Y && res.Node.Z == Z);
            if(targetRes == null)
            {
                // The new key is the current count, for example "3" when three entries exist. If a
                // caller already used that name explicitly, the next unused number is taken instead.
                var nextId = SurfaceNodeResults.Count;
                while (SurfaceNodeResults.ContainsKey(nextId.ToString()))
                    nextId++;
                targetRes = GetSurfaceNodeResult(nextId.ToString(), X, Y, Z);
            }
            return targetRes;
        }


        /// <summary>
        /// Leaves an existing entry untouched. A new node gets id 0 and the given name.
        /// </summary>
        public void AddSurfaceNodeResult(string nodeName, double X, double Y, double Z)
        {
            if (!SurfaceNodeResults.ContainsKey(nodeName))
            {
                SurfaceNodeResults.Add(nodeName, new SurfaceMeshResult(nodeName, X,Y,Z));
            }
        }

        public SurfaceMeshResult GetSurfaceNodeReactions(string nodeName, double X, double Y, double Z)
        {
            AddSurfaceNodeReactions(nodeName, X, Y, Z);
            return SurfaceNodeReactions[nodeName];
        }

        /// <summary>
        /// Same lookup as for node results, but over the reaction map, so result keys and reaction
        /// keys are numbered independently.
        /// </summary>
        public SurfaceMeshResult GetSurfaceNodeReactions(double X, double Y, double Z)
        {
            var targetRes = SurfaceNodeReactions.Values.FirstOrDefault(res => res.Node.X == X && res.Node.Y == Y && res.Node.Z == Z);
            if (targetRes == null)
            {
                // For example, with reactions named "0" and "2", Count is 2 and "2" is taken, so
                // the new key is "3".
                var nextId = SurfaceNodeReactions.Count;
                while (SurfaceNodeReactions.ContainsKey(nextId.ToString()))
                    nextId++;
                targetRes = GetSurfaceNodeReactions(nextId.ToString(), X, Y, Z);
            }
            return targetRes;
        }

        /// <summary>
        /// Leaves an existing reaction entry untouched, as AddSurfaceNodeResult does for results.
        /// </summary>
        public void AddSurfaceNodeReactions(string nodeName, double X, double Y, double Z)
        {
            if (!SurfaceNodeReactions.ContainsKey(nodeName))
            {
                SurfaceNodeReactions.Add(nodeName, new SurfaceMeshResult(nodeName,X, Y, Z));
            }
        }
    }

    /// <summary>
    /// Values at one mesh node: its position, moments, shear and normal forces, stress components
    /// with Positive and Negative variants, and reaction forces and moments. Both constructors
    /// create a Node, so Node is never null on a new instance.
    /// </summary>
    public class SurfaceMeshResult
    {
        public SurfaceMeshResult()
        {
            Node = new Node();
        }

        public SurfaceMeshResult(string name, double X, double Y, double Z)
        {
            // Every node gets id 0 whatever its name, so the dictionary key, not the node id,
            // tells nodes apart.
            Node = new Node(0, name, X, Y, Z);
        }

        public Node Node { get; set; }
        public double Mx { get; set; }
        public double My { get; set; }
        public double Mxy { get; set; }
        public double Vx { get; set; }
        public double Vy { get; set; }
        public double Nx { get; set; }
        public double Ny { get; set; }
        public double Nxy { get; set; }
        public double SigXPositive { get; set; }
        public double SigYPositive { get; set; }
        public double SigXYPositive { get; set; }
        public double SigXNegative { get; set; }
        public double SigYNegative { get; set; }
        public double SigXYNegative { get; set; }

        public double ReactionFx { get; set; }
        public double ReactionFy { get; set; }
        public double ReactionFz { get; set; }
        public double ReactionMx { get; set; }
        public double ReactionMy { get; set; }
        public double ReactionMz { get; set; }
    }
}
