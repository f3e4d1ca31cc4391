using System;
using System.Linq;
using System.Text;

namespace Ralnelix.Structural.ModelData.Helpers
{
    public static class NodeHelper
    {
        public static int StartWith { get; set; }

        /// <summary>
        /// Add Node in Project with identification id given by system. If node already present in the project
        /// then return already added node. Default name of the node will be Node-0000000001
        /// </summary>
        /// <param name="project">Project in which node need to be added</param>
        /// <param name="x">x coordinates of node</param>
        /// <param name="y">y coordinates of node</param>
        /// <param name="z">z coordinates of node</param>
        /// <returns></returns>
        public static Node AddNode(this Project project, double x, double y, double z)
        {
            // The next id is worked out before the coordinate lookup, so it is computed even when
            // an existing node is returned.
            int id = project.FindNextId();
            // Coordinates match within the default tolerance of 0.000001 per axis, not by exact
            // equality.
            Node node = project.Get(x, y, z);

            if (node != null)
            {
                return node;
            }
            // With the default format, id 7 gives "Node-0007" and id 12345 gives "Node-12345".
            string name = string.Format(NodeNameFormat, id);
            node = new Node(id, name, x, y, z);
            project.Nodes.Add(node);

            return node;
        }
        /// <summary>
        /// Add Node in Project with given name. If node already present in the project
        /// then return already added node.
        /// </summary>
        /// <param name="project">Project in which node need to be added</param>
        /// <param name="name">Name of the node.</param>
        /// <param name="x">x coordinates of node</param>
        /// <param name="y">y coordinates of node</param>
        /// <param name="z">z coordinates of node</param>
        /// <returns></returns>
        public static Node AddNode(this Project project, string name, double x, double y, double z)
        {
            // The id is computed from the default name format, not from the given name, so the
            // given name is not checked for duplicates.
            int id = project.FindNextId();
            Node existingNode = project.Get(x, y, z);
            if (existingNode != null)
            {
                return existingNode;
            }
            Node node = new Node(id, name, x, y, z);

            project.Nodes.Add(node);
            return node;
            
        }
        /// <summary>
        /// Provide next available id in node for new node to add
        /// </summary>
        /// <param name="project">Project which have nodes</param>
        /// <returns>Next Available Id</returns>
        private static int FindNextId(this Project project)
        {
            // With no nodes the first id is StartWith as it stands, with no name check.
            int id = StartWith;
            if (project.Nodes.Count > 0)
            {
                // The search starts above the highest existing id, so gaps left by removed nodes
                // are never reused.
                id = project.Nodes.Max(e => e.Value.Id);
                string nodeName;
                // Ids whose default-format name is already taken are skipped. For example, with
                // max id 3 and a node named "Node-0004", the result is 5.
                do
                {
                    id++;
                    nodeName = string.Format(NodeNameFormat, id);
                } while (project.IsNodeNameExist(nodeName));

            }
            return id;
        }

        /// <summary>
        /// Get a node of project with the coordinates provided. If no nodes then return null;
        /// </summary>
        /// <param name="project">Project to search</param>
        /// <param name="x">x coordinates of node</param>
        /// <param name="y">y coordinates of node</param>
        /// <param name="z">z coordinates of node</param>
        /// <param name="toleranceValue">Tolerance value for each coordinate</param>
        /// <returns></returns>
        public static Node Get(this Project project, double x, double y, double z, double toleranceValue)
        {
            // The shared tolerance is swapped for this one lookup and then restored, so later
            // calls use the default again.
            double backUpTolerance = _tolerance;
            _tolerance = toleranceValue;

            Node node = project.Get(x, y, z);

            _tolerance = backUpTolerance;

            return node;
        }
        /// <summary>
        /// /// Get a node of project with the coordinates provided. If no nodes then return null;
        /// Use default tolerance;
        /// </summary>
        /// <param name="project">Project to search</param>
        /// <param name="x">x coordinates of node</param>
        /// <param name="y">y coordinates of node</param>
        /// <param name="z">z coordinates of node</param>
        /// <returns></returns>
        public static Node Get(this Project project, double x, double y, double z)
        {
            Node node = null;
            // Returns the first node in collection order that matches. If several nodes lie within
            // tolerance, which one is returned depends on that order.
            var enumerator = project.Nodes.GetEnumerator();
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Node currentNode = (Node)enumerator.Current;
                if (IsEqual(currentNode.X, x, _tolerance)
                        && IsEqual(currentNode.Y, y, _tolerance)
                        && IsEqual(currentNode.Z, z, _tolerance))
                {
                    node = currentNode;
                    break;
                }
            }

            return node;
        }
        /// <summary>
        /// Compares two values. On equal return true else false
        /// </summary>
        /// <param name="firstValue">first value to compare</param>
        /// <param name="secondValue">second value to compare</param>
        /// <param name="tolerance">Tolerence value</param>
        /// <returns></returns>
        public static bool IsEqual(double firstValue, double secondValue, double tolerance)
        {
            // The bound is inclusive. A difference exactly equal to the tolerance counts as equal.
            if (Math.Abs(firstValue - secondValue) <= tolerance)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Results go into a new collection; the project's own collection is not modified here.
        /// </summary>
        public static ProjectCollectionBase<Node> Convert(this Project project, double unitFactor)
        {
            ProjectCollectionBase<Node> convertedNodes = new ProjectCollectionBase<Node>();
            foreach(Node node in project.Nodes)
            {
                convertedNodes.Add(node.Convert(unitFactor));
            }
            return convertedNodes;
        }
        public static ProjectCollectionBase<Node> Convert(this ProjectCollectionBase<Node> nodesToConvert
            , double unitFactor)
        {
            ProjectCollectionBase<Node> convertedNodes = new ProjectCollectionBase<Node>();
            foreach (Node node in nodesToConvert)
            {
                convertedNodes.Add(node.Convert(unitFactor));
            }
            return convertedNodes;
        }

        private static bool IsNodeNameExist(this Project project, string name)
        {
            bool isNameExist = false;
            var enumerator = project.Nodes.GetEnumerator();
            enumerator.Reset();
            while(enumerator.MoveNext())
            {
                // This is an ordinal, case-sensitive comparison, so "node-0001" does not match
                // "Node-0001".
                if(string.Compare(((Node)enumerator.Current).Name, name) == 0)
                {
                    isNameExist = true;
                    break;
                }
            }
            return isNameExist;
        }

        /// <summary>
        /// The four trailing zeros force at least four digits. Longer ids are printed in full.
        /// </summary>
        public static string NodeNameFormat = "Node-{0:#######0000}";
        
        /// <summary>
        /// Per-axis absolute tolerance, in the same units as the node coordinates.
        /// </summary>
        private static double _tolerance = 0.000001;
    }
}
