/*
 * Stores a point's coordinates together with back-reference collections of the members, surface
 * members, supports, rigid arms and openings that use it. Those collections are marked XmlIgnore,
 * so XML serialization skips them and writes X, Y and Z.
 */
using System;
using System.Xml.Serialization;

namespace Ralnelix.Structural.ModelData
{
    [Serializable()]
    public class Node : ProjectObjectBase
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        [XmlIgnore]
        public ProjectCollectionBase<Member> Members { get; set; }
        [XmlIgnore]
        public ProjectCollectionBase<Member2d> Members2d { get; set; }
        [XmlIgnore]
        public ProjectCollectionBase<NodalSupport> NodalSupports { get; set; }
        [XmlIgnore]
        public ProjectCollectionBase<RigidArm> RigidArms { get; set; }
        [XmlIgnore]
        public ProjectCollectionBase<Member2dGeometries> Member2dOpenings { get; set; }

        /// <summary>
        /// Creates all five collections empty, so none of them is null after construction.
        /// </summary>
        public Node()
            : base()
        {
            Members = new ProjectCollectionBase<Member>();
            Members2d = new ProjectCollectionBase<Member2d>();
            RigidArms = new ProjectCollectionBase<RigidArm>();
            NodalSupports = new ProjectCollectionBase<NodalSupport>();
            Member2dOpenings = new ProjectCollectionBase<Member2dGeometries>();
        }

        public Node(int id, string name, double x, double y, double z)
            : this()
        {
            Id = id;
            Name = name;
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Straight-line distance in the nodes' own units; for example, (0,0,0) to (3,4,0) gives
        /// sqrt(9+16+0) = 5.
        /// </summary>
        public double Distance(Node node)
        {
            return Math.Sqrt(Math.Pow(X - node.X, 2.0) + Math.Pow(Y - node.Y, 2.0) + Math.Pow(Z - node.Z, 2.0));
        }

        /// <summary>
        /// Returns a new node with the same Id and Name but fresh, empty collections, and leaves
        /// this node unchanged. Example: a factor of 1000 turns (1.2, 0, 3) into (1200, 0, 3000).
        /// </summary>
        public Node Convert(double unitFactor)
        {
            return new Node(Id, Name, X * unitFactor, Y * unitFactor, Z * unitFactor);
        }

        /// <summary>
        /// Like Convert, this builds a new node with the same Id and Name and empty collections
        /// instead of moving this one.
        /// </summary>
        public Node Offset(double xOffset, double yOffset, double zOffset)
        {
            return new Node(Id, Name, X + xOffset, Y + yOffset, Z + zOffset);
        }


        /// <summary>
        /// Produces text such as "(1 ,2 ,3)", with the numbers formatted by the current culture.
        /// </summary>
        public override string ToString()
        {
            return "(" + X + " ," + Y + " ," + Z + ")";
        }
    }
}
