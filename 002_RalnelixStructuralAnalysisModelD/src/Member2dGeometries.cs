/*
 * Holds an ordered list of node-based geometry points that outline a 2D member, each with a
 * closed-curve flag and an edge type. Add remembers the first node it receives as the start node
 * and never adds the same node object twice, so re-adding a node returns its existing entry
 * instead. Lookups compare nodes by reference, not by coordinates. The copy constructor duplicates
 * the list so the copy can be edited independently, and NodeCln turns the list back into a Nodes
 * collection in list order.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System.Collections.Generic;
using System.Collections;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Member2dGeometries : ProjectObjectBase
    {
        bool panel = false;
        public bool Panel
        {
            get { return panel; }
            set { panel = value; }
        }

        /// <summary>
        /// Untyped list of Member2dGeometry entries; Get(Node) and NodeCln cast each item back to
        /// that type.
        /// </summary>
        ArrayList collection;
        /// <summary>
        /// First non-null node passed to Add; the copy constructor does not copy it, so a copy
        /// picks its own start node on its first Add.
        /// </summary>
        Node startNode;
        Member2d member2d;
        public Member2d Member2d
        {
            get { return member2d; }
            set { member2d = value; }
        }

        public int Count
        {
            get { return collection.Count; }
        }
        
        public Member2dGeometries()
        {
            this.collection = new ArrayList();
        }

        /// <summary>
        /// Copies the source's list, so adding or removing here leaves the source unchanged.
        /// </summary>
        public Member2dGeometries(int id, string name, Member2d mem2d, Member2dGeometries source)
        {
            this.Id = id;
            this.Name = name;
            this.member2d = mem2d;
            this.collection = new ArrayList(source.collection);
            this.Panel = source.Panel;
        }

        public Member2dGeometry Add(bool closedCurve, Node node, Member2dEdgeType edge)
        {
            if (node == null) return null;

            if (startNode == null)
                startNode = node;

            Member2dGeometry geo = null;
            geo = Get(node);
            if (geo != null)
            {
                // Example: adding A, B, C and then A again finds A, which is the start node, so A
                // keeps its edge type and its entry is returned; re-adding B instead would
                // overwrite B's edge.
                if (!object.ReferenceEquals(startNode, geo.Node))
                {
                    geo.Edge = edge;
                }
                return geo;
            }

            geo = new Member2dGeometry();
            geo.ClosedCurve = closedCurve;
            geo.Node = node;
            geo.Edge = edge;
            collection.Add(geo);
            return geo;
        }

        public Member2dGeometry Get(int index)
        {
            Member2dGeometry mem = null;
            // Out-of-range indexes, including negatives, yield null instead of throwing.
            if (index < collection.Count && index > -1)
                mem = collection[index] as Member2dGeometry;

            return mem;
        }

        public Member2dGeometry Get(Node node)
        {
            Member2dGeometry mem = null;

            IEnumerator enumerator = collection.GetEnumerator();
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Member2dGeometry item = (Member2dGeometry)enumerator.Current;
                if (object.ReferenceEquals(item.Node, node))
                {
                    mem = item;
                    break;
                }
            }
            return mem;
        }

        public IEnumerator GetEnumerator()
        {
            return collection.GetEnumerator();
        }

        public Nodes NodeCln()
        {
            Nodes nodes = new Nodes();

            foreach (var item in collection)
            {
                Member2dGeometry geo = (Member2dGeometry)item;
                nodes.Add(geo.Node);
            }

            return nodes;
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
