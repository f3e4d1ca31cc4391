/*
 * Collects nodal supports, naming each from the given id and building it either from per-axis
 * support settings with optional stiffnesses or from a foundation block and angle, then storing it
 * in the shared project collection.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class NodalSupports : ProjectCollectionBase
    {
        /// <summary>
        /// Pads to at least four digits: id 7 gives NodalSupport#0007.
        /// </summary>
        const string NODAL_SUPPORT_NAME_FORMAT = "NodalSupport#{0:#######0000}";

        public void Add(NodalSupport nodalSupport)
        {
            base.Add(nodalSupport);
        }

        public NodalSupport Add(int nodalId, Node node, SupportType type,
            SupportCoordinateType x, SupportCoordinateType y, SupportCoordinateType z,
            SupportCoordinateType rotationX, SupportCoordinateType rotationY, SupportCoordinateType rotationZ)
        {
            // Delegates to the stiffness overload with all six stiffness values set to zero.
            NodalSupport nodSu = Add(nodalId, node, type, x, y, z, rotationX, rotationY, rotationZ, 0, 0, 0, 0, 0, 0);

            return nodSu;
        }

        public NodalSupport Add(int nodalId, Node node, SupportType type,
            FoundationBlock foundationBlock, double angle)
        {

            int nsId = nodalId;
            string name = string.Format(NODAL_SUPPORT_NAME_FORMAT, nsId);
            // Uses the foundation-block constructor, so none of the per-axis support or stiffness
            // values are given here.
            NodalSupport nodSu = new NodalSupport(nodalId, name, node, type, foundationBlock, angle);

            base.Add(nodSu);
            return nodSu;
        }

        public NodalSupport Add(int nodalId, Node node, SupportType type,
            SupportCoordinateType x, SupportCoordinateType y, SupportCoordinateType z,
            SupportCoordinateType rotationX, SupportCoordinateType rotationY, SupportCoordinateType rotationZ,
            double stiffnessX, double stiffnessY, double stiffnessZ,
            double stiffnessRx, double stiffnessRy, double stiffnessRz)
        {
            int nsId = nodalId;
            string name = string.Format(NODAL_SUPPORT_NAME_FORMAT, nsId);
            // The given id serves both as the support's id and as the number in its name.
            NodalSupport nodSu = new NodalSupport(nodalId, name, node, type, x, y, z, rotationX, rotationY, rotationZ,
                stiffnessX, stiffnessY, stiffnessZ, stiffnessRx, stiffnessRy, stiffnessRz);

            base.Add(nodSu);
            return nodSu;
        }
    }
}
