using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Line support.
    /// </summary>
    public class LineSupport : Support
    {
        /// <summary>
        /// Member.
        /// </summary>
        public ProjectObjectBase Member { get; set; }
        /// <summary>
        /// Member edge.
        /// </summary>
        public int Edge { get; set; }
        /// <summary>
        /// Selected coordinate system.
        /// </summary>
        public SupportSystem System { get; set; }

        /// <summary>
        /// Create a new line support.
        /// </summary>
        public LineSupport()
        {
        }

        /// <summary>
        /// Create a new line support.
        /// </summary>
        /// <param name="id">Line Support Id</param>
        /// <param name="name">Line support name.</param>
        /// <param name="member">Member.</param>
        /// <param name="edge">Member edge.</param>
        /// <param name="x">Displacements in global X axis.</param>
        /// <param name="y">Displacements in global Y axis.</param>
        /// <param name="z">Displacements in global Z axis.</param>
        /// <param name="rotationX">Rotations in global X axis.</param>
        /// <param name="rotationY">Rotations in global Y axis.</param>
        /// <param name="rotationZ">Rotations in global Z axis.</param>
        /// <param name="stiffnessX">Translational stiffness in X direction.</param>
        /// <param name="stiffnessY">Translational stiffness in Y direction.</param>
        /// <param name="stiffnessZ">Translational stiffness in Z direction.</param>
        /// <param name="stiffnessRx">Rotational stiffness in X direction.</param>
        /// <param name="stiffnessRy">Rotational stiffness in Y direction.</param>
        /// <param name="stiffnessRz">Rotational stiffness in Z direction.</param>
        public LineSupport(int id, string name, ProjectObjectBase member, int edge, SupportCoordinateType x, SupportCoordinateType y, SupportCoordinateType z, SupportCoordinateType rotationX, SupportCoordinateType rotationY, SupportCoordinateType rotationZ, double stiffnessX, double stiffnessY, double stiffnessZ, double stiffnessRx, double stiffnessRy, double stiffnessRz)
        {
            Id = id;
            Name = name;
            // Member is typed as ProjectObjectBase, so the class accepts any project object here.
            Member = member;
            Edge = edge;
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
    }
}
