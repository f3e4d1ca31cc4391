/*
 * Keeps the ordered outline of a surface member as Member2dGeometry entries, at most one per Node
 * object. Add appends a new entry or updates an existing one, while the Get overloads, the
 * enumerator and NodeCln read the list in insertion order. The first node ever added is kept as
 * startNode and governs later updates in Add; RemoveLast trims the list but leaves startNode where
 * it is.
 */
using System.Collections;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class Member2dGeometries :  ProjectObjectBase
    {
        private ArrayList collection;
        /// <summary>
        /// Set by the first Add with a non-null node and never cleared here, even if that entry is
        /// later removed.
        /// </summary>
        private Node startNode;
        
        public bool Panel { get; set; }
        public Member2d Member2d { get; set; }
        public int Count
        {
            get
            {
                return collection.Count;
            }
        }

        public Member2dGeometries()
            : base()
        {
            collection = new ArrayList();
        }

        public Member2dGeometries(int id, string name, Member2d mem2d, Member2dGeometries source)
        {
            Id = id;
            Name = name;
            this.Member2d = mem2d;
            // The entries are copied into a list of its own, so adding or removing on either
            // object leaves the other unchanged. startNode is not carried across.
            collection = new ArrayList(source.collection);
            Panel = source.Panel;
        }

        /// <summary>
        /// A null node returns null and changes nothing. A node already present (the same object,
        /// found by Get(Node)) is not added twice: its Edge is replaced unless it is the start
        /// node, and closedCurve is ignored. Example: Add(A, e1), Add(B, e2), Add(A, e3) leaves two
        /// entries, and A keeps e1; a later Add(B, e4) changes B to e4.
        /// </summary>
        public Member2dGeometry Add(bool closedCurve, Node node, Member2dEdgeType edge)
        {
            if (node == null)
            {
                return null;
            }
            if (startNode == null)
            {
                startNode = node;
            }
            Member2dGeometry member2dGeometry = null;

            member2dGeometry = Get(node);
            if (member2dGeometry != null)
            {
                if (startNode != member2dGeometry.Node)
                {
                    member2dGeometry.Edge = edge;
                }
                return member2dGeometry;
            }
            Member2dGeometry geom = new Member2dGeometry
            {
                ClosedCurve = closedCurve,
                Node = node,
                Edge = edge
            };
            collection.Add(geom);

            return geom;
        }

        public Member2dGeometry Get(int index)
        {
            Member2dGeometry member2dGeometry = null;

            // An out-of-range index, including a negative one, yields null rather than an
            // exception.
            if (index < collection.Count && index > -1)
            {
                member2dGeometry = collection[index] as Member2dGeometry;
            }
            return member2dGeometry;
        }

        /// <summary>
        /// Linear scan that compares Node references and returns the first match, or null if there
        /// is none.
        /// </summary>
        public Member2dGeometry Get(Node node)
        {
            Member2dGeometry member2dGeometry = null;
            IEnumerator enumer = collection.GetEnumerator();
            enumer.Reset();

            while (enumer.MoveNext())
            {
                Member2dGeometry geom = (Member2dGeometry)enumer.Current;
                if (geom.Node == node)
                {
                    member2dGeometry = geom;
                    break;
                }
            }
            return member2dGeometry;
        }

        public IEnumerator GetEnumerator()
        {
            return collection.GetEnumerator();
        }

        /// <summary>
        /// Builds a new collection on each call, with the nodes in outline order.
        /// </summary>
        public ProjectCollectionBase<Node> NodeCln()
        {
            ProjectCollectionBase<Node> clnNode = new ProjectCollectionBase<Node>();

            foreach (Member2dGeometry  geo in collection)
            {
                clnNode.Add(geo.Node);
            }
            return clnNode;
        }

        public void RemoveLast()
        {
            if (collection != null && collection.Count > 0)
            {
                collection.RemoveAt(collection.Count - 1);
            }
        }

    }
}
