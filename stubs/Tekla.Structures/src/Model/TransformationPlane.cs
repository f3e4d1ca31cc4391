// Stand-in for the CAD host's Open API: Tekla.Structures.Model.TransformationPlane (global <-> local matrices of a coordinate system).
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class TransformationPlane
    {
        public TransformationPlane(CoordinateSystem coordinateSystem)
        {
            TransformationMatrixToLocal = Matrix.ToLocal(coordinateSystem);
            TransformationMatrixToGlobal = Matrix.ToGlobal(coordinateSystem);
        }

        public Matrix TransformationMatrixToLocal { get; }

        public Matrix TransformationMatrixToGlobal { get; }
    }
}
