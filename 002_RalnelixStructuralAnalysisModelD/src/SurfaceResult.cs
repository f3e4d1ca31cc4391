using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.Analysis.ModelData
{

    /// <summary>
    /// Holds the per-load-case surface results of one 2D member.
    /// </summary>
    public class MemberSurfaceResult
    {
        string memberName = string.Empty;
        int memberId;
        Dictionary<string, SurfaceResult> resultsCollection = new Dictionary<string, SurfaceResult>();

        public string MemberName
        {
            get { return memberName; }
            set { memberName = value; }
        }

        public int MemberId
        {
            get { return memberId; }
            set { memberId = value; }
        }

        public Dictionary<string, SurfaceResult> ResultsCollection
        {
            get { return resultsCollection; }
            set { resultsCollection = value; }
        }

        /// <summary>
        /// Creates and stores an empty result for an unknown load case, so this getter never
        /// returns null.
        /// </summary>
        public SurfaceResult GetSurfaceResults(string loadCaseName)
        {
            if (!ResultsCollection.ContainsKey(loadCaseName))
                resultsCollection.Add(loadCaseName, new SurfaceResult(loadCaseName));

            return resultsCollection[loadCaseName];
        }
    }

    /// <summary>
    /// Contains the surface results
    /// </summary>
    public class SurfaceResult
    {
        string memberName = string.Empty;
        string loadCaseName = string.Empty;
        Dictionary<string, SurfaceMeshResult> surfaceNodeResults = new Dictionary<string, SurfaceMeshResult>();

        Dictionary<string, SurfaceMeshResult> surfaceNodeReactions = new Dictionary<string, SurfaceMeshResult>();
        /// <summary>
        /// Constructor to set the load case name to current set.
        /// </summary>
        /// <param name="loadCaseName"> Name of the load case for which the results will be set to this.</param>
        public SurfaceResult(string loadCaseName)
        {
            this.loadCaseName = loadCaseName;
        }
        /// <summary>
        /// Name of the surface for which results has been set.
        /// </summary>
        public string MemberName
        {
            get { return memberName; }
            set { memberName = value; }
        }

        /// <summary>
        /// Name of the Load case to which result is related. Please note that load combinations are treated as load case for Surfaces.
        /// </summary>
        public string LoadCaseName
        {
            get { return loadCaseName; }
            set { loadCaseName = value; }
        }

        /// <summary>
        /// Dictionary of node names with result at that node.
        /// </summary>
        public Dictionary<string, SurfaceMeshResult> SurfaceNodeResults
        {
            get { return surfaceNodeResults; }
            set { surfaceNodeResults = value; }
        }

        /// <summary>
        /// Surface node reaction at mesh node. it es enough to send the member name and node coordinates from Surface Shell application.
        /// no need to set supports or reactions for function to return success.
        /// </summary>
        public Dictionary<string, SurfaceMeshResult> SurfaceNodeReactions
        {
            get
            {
                return surfaceNodeReactions;
            }

            set
            {
                surfaceNodeReactions = value;
            }
        }

        /// <summary>
        /// Gets the surface node results for the node.
        /// </summary>
        /// <param name="nodeName">Name of the node at which the results needs to be outputed.</param>
        /// <returns>Surface node result at that nodes.</returns>
        public SurfaceMeshResult GetSurfaceNodeResult(string nodeName, double X, double Y, double Z)
        {
            AddSurfaceNodeResult(nodeName, X, Y, Z);
            return surfaceNodeResults[nodeName];
        }

        /// <summary>
        /// Looks up a node by exact floating-point match on all three coordinates, so values
        /// differing by rounding count as a new node.
        /// </summary>
        public SurfaceMeshResult GetSurfaceNodeResult(double X, double Y, double Z)
        {
            SurfaceMeshResult returnRes = surfaceNodeResults.Values.FirstOrDefault(
                res => res.Node.X == X && res.Node.Y == Y && res.Node.Z == Z);
            // A new node is named after the current count, e.g. "3" when 3 entries exist; if that
            // name is already used, the next unused number is taken instead.
            if (returnRes == null)
            {
                int nextId = surfaceNodeResults.Count;
                while (surfaceNodeResults.ContainsKey(nextId.ToString()))
                    nextId++;
                returnRes = GetSurfaceNodeResult(nextId.ToString(), X, Y, Z);
            }
            return returnRes;
        }

        /// <summary>
        /// Adding a name that is already present changes nothing.
        /// </summary>
        public void AddSurfaceNodeResult(string nodeName, double X, double Y, double Z)
        {
            if (!SurfaceNodeResults.ContainsKey(nodeName))
                surfaceNodeResults.Add(nodeName, new SurfaceMeshResult(nodeName, X, Y, Z));
        }

        public SurfaceMeshResult GetSurfaceNodeReactions(string nodeName, double X, double Y, double Z)
        {
            AddSurfaceNodeReactions(nodeName, X, Y, Z);
            return surfaceNodeReactions[nodeName];
        }

        /// <summary>
        /// Same exact-coordinate lookup and count-based naming as for node results, applied to the
        /// reactions dictionary.
        /// </summary>
        public SurfaceMeshResult GetSurfaceNodeReactions(double X, double Y, double Z)
        {
            SurfaceMeshResult returnRes = surfaceNodeReactions.Values.FirstOrDefault(
                res => res.Node.X == X && res.Node.Y == Y && res.Node.Z == Z);
            if (returnRes == null)
            {
                int nextId = surfaceNodeReactions.Count;
                while (surfaceNodeReactions.ContainsKey(nextId.ToString()))
                    nextId++;
                returnRes = GetSurfaceNodeReactions(nextId.ToString(), X, Y, Z);
            }
            return returnRes;
        }

        public void AddSurfaceNodeReactions(string nodeName, double X, double Y, double Z)
        {
            if (!surfaceNodeReactions.ContainsKey(nodeName))
                surfaceNodeReactions.Add(nodeName, new SurfaceMeshResult(nodeName, X, Y, Z));
        }
    }

    /// <summary>
    /// All result values start at zero; only the node is set by the constructors.
    /// </summary>
    public class SurfaceMeshResult
    {
        Node node;
        double mx;
        double my;
        double mxy;
        double vx;
        double vy;
        double nx;
        double ny;
        double nxy;
        double sigXPositive;
        double sigYPositive;
        double sigXYPositive;
        double sigXNegative;
        double sigYNegative;
        double sigXYNegative;
        double reactionFx;
        double reactionFy;
        double reactionFz;
        double reactionMx;
        double reactionMy;
        double reactionMz;

        public SurfaceMeshResult()
        {
            Node = new Node();
        }

        /// <summary>
        /// The node always gets id 0 here; it is identified by name and coordinates.
        /// </summary>
        public SurfaceMeshResult(string name, double X, double Y, double Z)
        {
            Node = new Node(0, name, X, Y, Z);
        }

        /// <summary>
        /// Node on to which the results is related
        /// </summary>
        public Node Node
        {
            get { return node; }
            set { node = value; }
        }

        /// <summary>
        /// Unit bending moment in the local 'x;  direction
        /// </summary>
        public double Mx
        {
            get { return mx; }
            set { mx = value; }
        }

        /// <summary>
        /// Unit bending moment in the local 'y;  direction
        /// </summary>
        public double My
        {
            get { return my; }
            set { my = value; }
        }

        /// <summary>
        /// Unit twisting moment in the local 'x-y;  plane
        /// </summary>
        public double Mxy
        {
            get { return mxy; }
            set { mxy = value; }
        }

        /// <summary>
        /// Unit shear force in the local 'xz;  plane
        /// </summary>
        public double Vx
        {
            get { return vx; }
            set { vx = value; }
        }

        /// <summary>
        /// Unit shear force in the local 'yz;  plane
        /// </summary>
        public double Vy
        {
            get { return vy; }
            set { vy = value; }
        }

        /// <summary>
        /// Unit normal force in the local 'x;  direction
        /// </summary>
        public double Nx
        {
            get { return nx; }
            set { nx = value; }
        }

        /// <summary>
        /// Unit normal force in the local 'y;  direction
        /// </summary>
        public double Ny
        {
            get { return ny; }
            set { ny = value; }
        }

        /// <summary>
        /// Unit shear force in the local 'x-y;  plane
        /// </summary>
        public double Nxy
        {
            get { return nxy; }
            set { nxy = value; }
        }

        /// <summary>
        /// Surface stresses on the upper surface in the local x direction
        /// </summary>
        public double SigXPositive
        {
            get { return sigXPositive; }
            set { sigXPositive = value; }
        }

        /// <summary>
        /// Surface stresses on the upper surface in the local y direction
        /// </summary>
        public double SigYPositive
        {
            get { return sigYPositive; }
            set { sigYPositive = value; }
        }

        /// <summary>
        /// Surface stresses on the upper surface in the local x-y plane
        /// </summary>
        public double SigXYPositive
        {
            get { return sigXYPositive; }
            set { sigXYPositive = value; }
        }

        /// <summary>
        /// Surface stresses on the lower surface in the local x direction
        /// </summary>
        public double SigXNegative
        {
            get { return sigXNegative; }
            set { sigXNegative = value; }
        }

        /// <summary>
        /// Surface stresses on the lower surface in the local y direction
        /// </summary>
        public double SigYNegative
        {
            get { return sigYNegative; }
            set { sigYNegative = value; }
        }

        /// <summary>
        /// Surface stresses on the lower surface in the local x-y plane
        /// </summary>
        public double SigXYNegative
        {
            get { return sigXYNegative; }
            set { sigXYNegative = value; }
        }

        /// <summary>
        /// Force result in the x direction
        /// </summary>
        public double ReactionFx
        {
            get { return reactionFx; }
            set { reactionFx = value; }
        }

        /// <summary>
        /// Force result in the y direction
        /// </summary>
        public double ReactionFy
        {
            get { return reactionFy; }
            set { reactionFy = value; }
        }

        /// <summary>
        /// Force result in the z direction
        /// </summary>
        public double ReactionFz
        {
            get { return reactionFz; }
            set { reactionFz = value; }
        }

        /// <summary>
        /// Moment about the x-axis
        /// </summary>
        public double ReactionMx
        {
            get { return reactionMx; }
            set { reactionMx = value; }
        }


        /// <summary>
        /// Moment about the y-axis
        /// </summary>
        public double ReactionMy
        {
            get { return reactionMy; }
            set { reactionMy = value; }
        }


        /// <summary>
        /// Moment about the z-axis
        /// </summary>
        public double ReactionMz
        {
            get { return reactionMz; }
            set { reactionMz = value; }
        }
    }
}
