/*
 * Describes a support at a node. It adds a node, support type, foundation block, angle and system
 * to the direction and stiffness members it inherits, and its constructors differ only in how much
 * they fill in.
 */
using Ralnelix.Structural.ModelData.Enums;
using System;

namespace Ralnelix.Structural.ModelData
{
    public class NodalSupport : Support
    {
        public Node Node { get; set; }
        public SupportType Type { get; set; }
        public FoundationBlock FoundationBlock { get; set; }
        public double Angle { get; set; }
        public SupportSystem System { get; set; }

        /// <summary>
        /// Copies the six direction settings and six stiffnesses one to one into the inherited X to
        /// RZ and StiffnessX to StiffnessRZ properties; FoundationBlock, Angle and System keep
        /// their defaults.
        /// </summary>
        public NodalSupport(int id, string name, Node node, SupportType type, SupportCoordinateType x, SupportCoordinateType y, SupportCoordinateType z, SupportCoordinateType rotationX, SupportCoordinateType rotationY, SupportCoordinateType rotationZ, double stiffnessX, double stiffnessY, double stiffnessZ, double stiffnessRx, double stiffnessRy, double stiffnessRz)
        {
            Id = id;
            Name = name;
            this.Node = node;
            Type = type;
            X = x;
            Y = y;
            Z = z;
            RX = rotationX;
            RY = rotationY;
            RZ = rotationZ;
            StiffnessX = stiffnessX;
            StiffnessY = stiffnessY;
            StiffnessZ = stiffnessZ;
            StiffnessRX = stiffnessRx;
            StiffnessRY = stiffnessRy;
            StiffnessRZ = stiffnessRz;
        }

        public NodalSupport()
        {
        }

        /// <summary>
        /// The CAD link's core (005) sets the directions and stiffnesses afterwards.
        /// </summary>
        public NodalSupport(int id, string name, Node node)
        {
            Id = id;
            Name = name;
            this.Node = node;
        }

        /// <summary>
        /// Sets only node, type, foundation block and angle; the direction and stiffness properties
        /// and System keep their defaults.
        /// </summary>
        public NodalSupport(int id, string name, Node node, SupportType type, FoundationBlock foundationBlock, double angle)
        {
            Id = id;
            Name = name;
            this.Node = node;
            Type = type;
            this.FoundationBlock = foundationBlock;
            Angle = angle;
        }

    }
}
