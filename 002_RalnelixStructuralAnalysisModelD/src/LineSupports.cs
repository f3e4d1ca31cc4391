/*
 * Builds LineSupport objects from a 2D member, an edge and six support conditions, names each one
 * from its id and stores it in the base collection. Both builder overloads take the id directly
 * from nodalId and return the stored instance, so the caller can keep adjusting it. Nothing in
 * this class checks whether that id is already in use.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LineSupports : ProjectCollectionBase
    {
        /// <summary>
        /// This custom numeric format pads the id with zeros to at least four digits. For example,
        /// id 7 gives "LineSupport#0007" and id 123456 gives "LineSupport#123456".
        /// </summary>
        private const string LINE_SUPPORT_NAME_FORMAT = "LineSupport#{0:#######0000}";
        public void Add(LineSupport lineSupport)
        {
            base.Add(lineSupport);
        }
        /// <summary>
        /// This overload has no stiffness parameters and passes 0 for all six stiffness values.
        /// </summary>
        public LineSupport Add(int nodalId, Member2d member2d, int edge, SupportCoordinateType x, SupportCoordinateType y,
            SupportCoordinateType z, SupportCoordinateType rotationX, SupportCoordinateType rotationY, SupportCoordinateType rotationZ)
        {
            int id = nodalId;
            string name = string.Format(LINE_SUPPORT_NAME_FORMAT, id);
            LineSupport newLineSupport = new LineSupport(id, name, member2d, edge,
                x, y, z, rotationX, rotationY, rotationZ, 0,0,0,0,0,0);
            base.Add(newLineSupport);
            return newLineSupport;
        }

        /// <summary>
        /// This overload forwards the six given stiffnesses in order: X, Y and Z, then RX, RY and
        /// RZ.
        /// </summary>
        public LineSupport Add(int nodalId, Member2d member2d, int edge, SupportCoordinateType x, SupportCoordinateType y,
            SupportCoordinateType z, SupportCoordinateType rotationX, SupportCoordinateType rotationY, SupportCoordinateType rotationZ,double stiffnessX,
            double stiffnessY, double stiffnessZ, double stiffnessRx, double stiffnessRy, double stiffnessRz)
        {
            int id = nodalId;
            string name = string.Format(LINE_SUPPORT_NAME_FORMAT, id);
            LineSupport newLineSupport = new LineSupport(id, name, member2d, edge,
                x, y, z, rotationX, rotationY, rotationZ, stiffnessX, stiffnessY, stiffnessZ, stiffnessRx, stiffnessRy, stiffnessRz);
            base.Add(newLineSupport);
            return newLineSupport;
        }
    }
}
