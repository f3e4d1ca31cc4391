/*
 * Stores nodes and looks them up by coordinates, so adding a point that matches an existing node
 * within a small tolerance returns that node instead of a duplicate. New node ids come from
 * FindNextId, which continues past the highest id, and names come from a static format shared by
 * every Nodes instance. Matching compares each axis separately against an absolute tolerance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Nodes : ProjectCollectionBase
    {
        /// <summary>
        /// Absolute per-axis tolerance; Get with a tolerance argument swaps it in for one lookup
        /// and then restores it.
        /// </summary>
        private double tolerance = 0.000001;
        /// <summary>
        /// Static, so changing it renames later nodes in every Nodes instance and also changes
        /// which names FindNextId checks.
        /// </summary>
        public static string Format
        {
            get { return NODE_NAME_FORMAT; }
            set { NODE_NAME_FORMAT = value; }
        }

        public static int StartWith
        {
            get; set;
        }

        private static string NODE_NAME_FORMAT = "Node-{0:#######0000}";

        public void Add(Node node)
        {
            base.Add(node);
        }

        public Node Add(double x, double y, double z)
        {
            // The id is worked out before the lookup, so it is discarded when a matching node
            // already exists.
            int nId = FindNextId();
            Node node = Get(x, y, z);
            if (node == null)
            {
                string name = string.Format(NODE_NAME_FORMAT, nId);
                node = new Node(nId, name, x, y, z);
                base.Add(node);
            }
            return node;
        }

        public Node Add(string name, double x, double y, double z)
        {
            int nId = FindNextId();

            Node node = Get(x, y, z);
            if (node == null)
            {
                node = new Node(nId, name, x, y, z);
                this.Add(node);
            }
            return node;
        }

        private int FindNextId()
        {
            int nextValue = Nodes.StartWith;

            // Example: with ids 1, 2 and 5 the search starts at 6 and returns 6 unless Node-0006
            // is already a name in the collection, in which case it tries 7 and so on; an empty
            // collection returns StartWith unchanged.
            if (this.Count > 0)
            {
                nextValue = this.Max(e => e.Value.Id);

                while (true)
                {
                    nextValue++;

                    string name = string.Format(NODE_NAME_FORMAT, nextValue);
                    if (!IsNodeNameExist(name))
                        break;
                }
            }
            return nextValue;
        }

        public Node Get(double x, double y, double z, double toleranceValue)
        {
            double oldValue = tolerance;
            this.tolerance = toleranceValue;

            Node node = Get(x, y, z);
            this.tolerance = oldValue;

            return node;
        }

        public Node Get(double x, double y, double z)
        {
            Node node = null;
            IEnumerator enumerator = this.GetEnumerator();
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Node anode = (Node)enumerator.Current;
                if (IsEqual(anode.X, x, tolerance) && IsEqual(anode.Y, y, tolerance) && IsEqual(anode.Z, z, tolerance))
                {
                    node = anode;
                    break;
                }
            }
            return node;
        }

        public static bool IsEqual(double firstValue, double secondValue, double tolerance)
        {
            double difference = Math.Abs(firstValue - secondValue);

            // Inclusive: a difference exactly equal to the tolerance counts as equal, e.g. 1.0 and
            // 1.0000005 match under 0.000001.
            if (difference <= tolerance)
                return true;

            return false;
        }

        public Nodes Convert(double unitFactor)
        {
            Nodes nodes = new Nodes();

            foreach (Node node in this)
            {
                nodes.Add(node.Convert(unitFactor));
            }

            return nodes;
        }

        private bool IsNodeNameExist(string Name)
        {
            bool isNodeNameExist = false;
            IEnumerator enumerator = this.GetEnumerator();
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Node node = (Node)enumerator.Current;
                // Culture-sensitive, case-sensitive comparison.
                if (string.Compare(node.Name, Name) == 0)
                {
                    isNodeNameExist = true;
                    break;
                }
            }
            return isNodeNameExist;
        }
    }
}
