/*
 * Support conditions for six components: a SupportCoordinateType for each of X, Y, Z, RX, RY and
 * RZ plus a matching stiffness double. No member links a stiffness to its condition type; both are
 * plain properties.
 */
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.MemberDetails;

namespace Ralnelix.Structural.ModelData
{
    public class Support : ProjectObjectBase
    {
        public SupportCoordinateType X { get; set; }
        public SupportCoordinateType Y { get; set; }
        public SupportCoordinateType Z { get; set; }
        public SupportCoordinateType RX { get; set; }
        public SupportCoordinateType RY { get; set; }
        public SupportCoordinateType RZ { get; set; }
        public double StiffnessX { get; set; }
        public double StiffnessY { get; set; }
        public double StiffnessZ { get; set; }
        public double StiffnessRX { get; set; }
        public double StiffnessRY { get; set; }
        public double StiffnessRZ { get; set; }
    }
}
