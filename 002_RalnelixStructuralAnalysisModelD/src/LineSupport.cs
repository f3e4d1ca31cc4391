/*
 * Describes a support applied along an edge of a member. Member and Edge say where it sits, and
 * the six restraint conditions and six stiffnesses come from the Support base. The full
 * constructor copies each argument into its matching property. Neither constructor sets System, so
 * it starts at the enum's default value.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LineSupport : Support
    {
        private ProjectObjectBase member;
        private int edge;
        private SupportSystem system;

        public ProjectObjectBase Member
        {
            get { return member; }
            set { member = value; }
        }
        public int Edge
        {
            get { return edge; }
            set { edge = value; }
        }
        public SupportSystem System
        {
            get { return system; }
            set { system = value; }
        }

        public LineSupport()
        { 

        }  
        /// <summary>
        /// The arguments rotationX, rotationY and rotationZ go to RX, RY and RZ, and stiffnessRx to
        /// stiffnessRz go to StiffnessRX to StiffnessRZ. Callers with no stiffness pass zeros, as
        /// the LineSupports builders do.
        /// </summary>
        public LineSupport(int id, string name, ProjectObjectBase member, int edge, SupportCoordinateType x, SupportCoordinateType y,
            SupportCoordinateType z, SupportCoordinateType rotationX, SupportCoordinateType rotationY, SupportCoordinateType rotationZ,
            double stiffnessX, double stiffnessY, double stiffnessZ, double stiffnessRx, double stiffnessRy, double stiffnessRz)
        {
            this.Id = id;
            this.Name = name;
            this.member = member;
            this.edge = edge;
            this.X = x;
            this.Y = y;
            this.Z = z;
            this.RX = rotationX;
            this.RY = rotationY;
            this.RZ = rotationZ;
            this.StiffnessX = stiffnessX;
            this.StiffnessY = stiffnessY;
            this.StiffnessZ = stiffnessZ;
            this.StiffnessRX = stiffnessRx;
            this.StiffnessRY = stiffnessRy;
            this.StiffnessRZ = stiffnessRz;
        }  
    }
}
