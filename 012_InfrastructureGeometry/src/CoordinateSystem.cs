/*
 * Represents an origin with three axes and keeps a MathNet.Spatial coordinate system in step with
 * its own Point and Vector properties, so every operation can delegate to MathNet and wrap the
 * result back. The public constructors set the wrapper properties first and then call
 * InitializeMathNet to build the MathNet object from them. The private constructor goes the other
 * way, copying a finished MathNet system into the properties. ChangeOrientation is the main path:
 * ChangeAxis realigns the axes from a CoordinateSystemAdjustment, Rotate then turns them about the
 * new X axis, and the result comes back as a new instance. SwapXYZ, SetAxisAsZ and ChangeOrigin
 * likewise return new systems rather than changing this one.
 */
using CSInfrastructure.CodeContracts;
using Infrastructure.Geometry.Enums;
using MathNet.Spatial.Euclidean;
using UnitsNet;

namespace Infrastructure.Geometry
{
    public sealed class CoordinateSystem
    {
        /// <summary>
        /// Underlying MathNet system that Transform, ChangeOrientation and Rotate read, so it must
        /// be rebuilt whenever Origin or the axes are set.
        /// </summary>
        private MathNet.Spatial.Euclidean.CoordinateSystem coordinateSystem;

        /// <summary>
        /// Wraps a finished MathNet system by copying its axis and origin components into new
        /// wrapper objects, so no InitializeMathNet call is needed here.
        /// </summary>
        private CoordinateSystem(MathNet.Spatial.Euclidean.CoordinateSystem coordinateSystem)
        {
            this.coordinateSystem = coordinateSystem;

            X = new Vector(this.coordinateSystem.XAxis.X, this.coordinateSystem.XAxis.Y, this.coordinateSystem.XAxis.Z);
            Y = new Vector(this.coordinateSystem.YAxis.X, this.coordinateSystem.YAxis.Y, this.coordinateSystem.YAxis.Z);
            Z = new Vector(this.coordinateSystem.ZAxis.X, this.coordinateSystem.ZAxis.Y, this.coordinateSystem.ZAxis.Z);
            Origin = new Point(this.coordinateSystem.Origin.X, this.coordinateSystem.Origin.Y, this.coordinateSystem.Origin.Z);
        }

        /// <summary>Defines a <see cref="CoordinateSystem"/> with <see cref="X"/>=(1,0,0), <see cref="Y"/>=(0,1,0) and <see cref="Z"/>=(0,0,1)</summary>
        public CoordinateSystem()
            : this(
                new Point(Length.FromMeters(0), Length.FromMeters(0), Length.FromMeters(0)),
                new Vector(Length.FromMeters(1), Length.FromMeters(0), Length.FromMeters(0)),
                new Vector(Length.FromMeters(0), Length.FromMeters(1), Length.FromMeters(0)),
                new Vector(Length.FromMeters(0), Length.FromMeters(0), Length.FromMeters(1)))
        {
        }

        /// <summary>
        /// Places the identity axes at the given origin.
        /// </summary>
        public CoordinateSystem(Point origin)
            : this(
                  origin,
                  new Vector(Length.FromMeters(1), Length.FromMeters(0), Length.FromMeters(0)),
                  new Vector(Length.FromMeters(0), Length.FromMeters(1), Length.FromMeters(0)),
                  new Vector(Length.FromMeters(0), Length.FromMeters(0), Length.FromMeters(1)))
        {
        }

        /// <summary>
        /// Axes are stored as given, with no normalising or orthogonality check; InitializeMathNet
        /// must run after all four properties are set because it reads them.
        /// </summary>
        public CoordinateSystem(Point origin, Vector vX, Vector vY, Vector vZ)
        {
            Origin = origin;
            this.X = vX;
            this.Y = vY;
            this.Z = vZ;
            InitializeMathNet();
        }

        /// <summary>
        /// Builds an orthonormal system from one direction: a zero vX gives the identity axes, and
        /// any other vX is normalised to X, with Y and Z derived from it.
        /// </summary>
        public CoordinateSystem(Point origin, Vector vX)
        {
            this.Origin = origin;

            if (vX == Vector.Zero)
            {
                this.X = new Vector(1, 0, 0);
                this.Y = new Vector(0, 1, 0);
                this.Z = new Vector(0, 0, 1);
            }
            else
            {
                DetermineYZAxis(vX);
            }

            InitializeMathNet();
        }

        /// <summary>
        /// Derives Y and Z so that Y stays horizontal where possible, with * acting as the cross
        /// product. For a vertical X the world Y axis is taken and Z is X*Y; otherwise Y is the
        /// world Z axis crossed with X. Example: vX=(2,0,0) gives X=(1,0,0),
        /// Y=(0,0,1)*(1,0,0)=(0,1,0) and Z=(0,0,1).
        /// </summary>
        private void DetermineYZAxis(Vector vX)
        {
            this.X = vX.UnitVector;

            if (vX.IsVertical)
            {
                this.Y = new Vector(0, 1, 0);
                this.Z = this.X * this.Y; // already a unit vector
            }
            else
            {
                this.Y = (new Vector(0, 0, 1) * this.X).UnitVector;
                this.Z = (this.X * this.Y).UnitVector;
            }
        }

        /// <summary>
        /// Rebuilds the MathNet system from the raw Point3D and Vector3D objects held by Origin and
        /// the axes; every public constructor ends with this call, directly or through chaining.
        /// </summary>
        private void InitializeMathNet()
        {
            var originSys = (Point3D)Origin.GetUnderlyingObject();
            var vXSys = (Vector3D)X.GetUnderlyingObject();
            var vYSys = (Vector3D)Y.GetUnderlyingObject();
            var vZSys = (Vector3D)Z.GetUnderlyingObject();

            this.coordinateSystem = new MathNet.Spatial.Euclidean.CoordinateSystem(originSys, vXSys, vYSys, vZSys);
        }

        public Point Origin { get; }
        public Vector X { get; private set; }
        public Vector Y { get; private set; }
        public Vector Z { get; private set; }

        internal object GetUnderlyingObject() => this.coordinateSystem;

        /// <summary>
        /// MathNet transforms the vector with this system, and the transformed vector is then added
        /// to Origin to give an absolute Point.
        /// </summary>
        public Point Transform(Vector transformationVector)
        {
            var vector = (Vector3D)transformationVector.GetUnderlyingObject();
            var relativeVector = this.coordinateSystem.Transform(vector);

            var origin = (Point3D)Origin.GetUnderlyingObject();
            var resultPoint = origin + relativeVector;

            return new Point(resultPoint.X, resultPoint.Y, resultPoint.Z);
        }

        /// <summary>
        /// Returns a reoriented copy in two optional stages. A Type other than None realigns the
        /// axes through ChangeAxis; otherwise the current axes are copied unchanged. Then a
        /// Rotation that differs from zero turns the result about its X axis. The current instance
        /// is not modified.
        /// </summary>
        public CoordinateSystem ChangeOrientation(Vector vX, CoordinateSystemAdjustment metaData)
        {
            MathNet.Spatial.Euclidean.CoordinateSystem coordinateSystemToRotate;

            if (metaData.Type != CoordinateSystemAdjustmentType.None)
            {
                coordinateSystemToRotate = ChangeAxis(vX, metaData);
            }
            else
            {
                coordinateSystemToRotate = new MathNet.Spatial.Euclidean.CoordinateSystem(
                    this.coordinateSystem.Origin,
                    this.coordinateSystem.XAxis,
                    this.coordinateSystem.YAxis,
                    this.coordinateSystem.ZAxis);
            }

            // Rotations within an absolute 1e-5 of zero are treated as no rotation and skipped.
            if (!metaData.Rotation.Equals(Angle.Zero, 1e-5, ComparisonType.Absolute))
            {
                coordinateSystemToRotate = Rotate(coordinateSystemToRotate, metaData);
            }

            return new CoordinateSystem(coordinateSystemToRotate);
        }

        /// <summary>
        /// Maps each adjustment type to the axis the direction vector should govern. XByVector,
        /// TiltOfVectorDefinedByPoint and any other value reach the Axis.X branch, which keeps the
        /// current axes unless vX is zero. The result always keeps the current Origin.
        /// </summary>
        private MathNet.Spatial.Euclidean.CoordinateSystem ChangeAxis(Vector vX, CoordinateSystemAdjustment metaData)
        {
            var directionVector = DetermineVectorForChangeAxis(metaData);

            AxisCalculationResult result;

            switch (metaData.Type)
            {
                case CoordinateSystemAdjustmentType.YByVector:
                case CoordinateSystemAdjustmentType.YByPoint:
                    result = CalculateYZAxisByDirectionVector(vX, directionVector, Axis.Y);
                    break;

                case CoordinateSystemAdjustmentType.ZByVector:
                case CoordinateSystemAdjustmentType.ZByPoint:
                    result = CalculateYZAxisByDirectionVector(vX, directionVector, Axis.Z);
                    break;

                case CoordinateSystemAdjustmentType.XByVector:
                case CoordinateSystemAdjustmentType.TiltOfVectorDefinedByPoint:
                default:
                    result = CalculateYZAxisByDirectionVector(vX, directionVector, Axis.X);
                    break;
            }

            return new MathNet.Spatial.Euclidean.CoordinateSystem(
                (Point3D)Origin.GetUnderlyingObject(),
                (Vector3D)result.XAxis.GetUnderlyingObject(),
                (Vector3D)result.YAxis.GetUnderlyingObject(),
                (Vector3D)result.ZAxis.GetUnderlyingObject());
        }

        /// <summary>
        /// Reads X, Y and Z in meters as a direction and normalises it. For YByPoint and ZByPoint
        /// they are a point instead, and the direction runs from Origin to that point. Example:
        /// Origin (1,0,0) and point (1,2,0) give direction (0,1,0).
        /// </summary>
        private Vector DetermineVectorForChangeAxis(CoordinateSystemAdjustment metaData)
        {
            var directionVector = new Vector(metaData.X.Meters, metaData.Y.Meters, metaData.Z.Meters).UnitVector;

            if (metaData.Type == CoordinateSystemAdjustmentType.YByPoint || metaData.Type == CoordinateSystemAdjustmentType.ZByPoint)
            {
                directionVector = (new Point(metaData.X.Meters, metaData.Y.Meters, metaData.Z.Meters) - Origin).UnitVector;
            }

            return directionVector;
        }

        private MathNet.Spatial.Euclidean.CoordinateSystem Rotate(MathNet.Spatial.Euclidean.CoordinateSystem coordinateSystemToRotate, CoordinateSystemAdjustment metaData)
        {
            // Following: https://mathnet.github.io/Math.NET-Website/Api/MathNet.Spatial/M_MathNet_Spatial_Euclidean_CoordinateSystem_RotateCoordSysAroundVector.htm
            // When you create a coordinate system, its X-Axis points in the X direction, the Y-Axis points in the Y direction, and the Z-Axis points in the Z direction.
            // The Y-Axis lies only glimpse of the X-axis, because otherwise it wouldn't be perpendicular.This isn’t really what I would expect from a coordinate system.
            // It makes more sense if there is a plane defined by the X and Y axis.But the Y-axis doesn’t determine the plane by itself.
            // However in our case, we can rotate the Y-axis around the X-axis into a plane like this.Because rotating around X ensure that the rotated Y-axis does not leave the previous XY-plane.

            var originToRotate = coordinateSystemToRotate.Origin;
            // Rotating about the normalised X axis keeps X fixed and moves Y and Z within the
            // plane normal to it.
            var vXToRotateAround = coordinateSystemToRotate.XAxis.Normalize();
            // MathNet takes its own Angle type, so the UnitsNet value is carried across through
            // radians.
            var anglePositiveCounterclockwise = MathNet.Spatial.Units.Angle.FromRadians(metaData.Rotation.Radians);

            var coordinateSystem = coordinateSystemToRotate.RotateCoordSysAroundVector(vXToRotateAround, anglePositiveCounterclockwise);
            // Rebuilt with the origin from before the rotation, so only the axes change whatever
            // RotateCoordSysAroundVector does to the origin.
            return new MathNet.Spatial.Euclidean.CoordinateSystem(originToRotate, coordinateSystem.XAxis, coordinateSystem.YAxis, coordinateSystem.ZAxis);
        }

        /// <summary>
        /// Cyclic shift of the axes: the new X, Y and Z are the old Y, Z and X. A cyclic shift
        /// keeps the handedness of the axes.
        /// </summary>
        public CoordinateSystem SwapXYZ()
        {
            return new CoordinateSystem(Origin, Y, Z, X);
        }

        /// <summary>
        /// Returns a system whose Z is the chosen old axis, using one or two cyclic shifts. X needs
        /// one shift, giving (Y,Z,X); Y needs two, giving (Z,X,Y). For Axis.Z, or any other value,
        /// the same instance is returned, not a copy.
        /// </summary>
        public CoordinateSystem SetAxisAsZ(Axis axis)
        {
            switch (axis)
            {
                case Axis.X:
                    return this.SwapXYZ();

                case Axis.Y:
                    return this.SwapXYZ().SwapXYZ();

                default:
                    return this;
            }
        }

        /// <summary>
        /// Keeps the axes and moves only the origin; the guard rejects a null newOrigin.
        /// </summary>
        public CoordinateSystem ChangeOrigin(Point newOrigin)
        {
            Guard.IsNotNull(newOrigin, nameof(newOrigin));

            return new CoordinateSystem(newOrigin, this.X, this.Y, this.Z);
        }

        /// <summary>
        /// Builds axes from vX plus a direction that should end up in the XY plane (Axis.Y) or the
        /// XZ plane (Axis.Z). It starts from the current axes, which are returned unchanged for
        /// Axis.X or when vX and the direction are parallel. A zero vX gives the identity axes
        /// instead.
        /// </summary>
        private AxisCalculationResult CalculateYZAxisByDirectionVector(Vector vX, Vector directionVector, Axis axisForDirectionVector)
        {
            var xAxis = this.X;
            var yAxis = this.Y;
            var zAxis = this.Z;

            if (vX == Vector.Zero)
            {
                xAxis = new Vector(Length.FromMeters(1), Length.FromMeters(0), Length.FromMeters(0));
                yAxis = new Vector(Length.FromMeters(0), Length.FromMeters(1), Length.FromMeters(0));
                zAxis = new Vector(Length.FromMeters(0), Length.FromMeters(0), Length.FromMeters(1));
            }
            else
            {
                // Perpendicular to both vX and the direction; it is zero when they are parallel or
                // either is zero, and then the current axes are kept.
                var vectorToSpecifySpecialDirection = vX * directionVector;

                if (vectorToSpecifySpecialDirection != Vector.Zero)
                {
                    switch (axisForDirectionVector)
                    {
                        // Example: vX=(1,0,0) and direction (0,0,1) give the product (0,-1,0), so
                        // Z=(0,-1,0) and Y=Z*X=(0,0,1), the direction itself. X keeps the length
                        // of vX, since vX is not normalised here.
                        case Axis.Y:
                            xAxis = vX;
                            zAxis = vectorToSpecifySpecialDirection.UnitVector;
                            yAxis = (zAxis * xAxis).UnitVector;
                            break;

                        // Example: vX=(1,0,0) and direction (0,1,0) give the product (0,0,1), so
                        // Y=(0,0,-1) and Z=X*Y=(0,1,0), pointing along the direction.
                        case Axis.Z:
                            xAxis = vX;
                            yAxis = -vectorToSpecifySpecialDirection.UnitVector;
                            zAxis = (xAxis * yAxis).UnitVector;
                            break;

                        case Axis.X:
                            break;
                    }
                }
            }

            return new AxisCalculationResult(xAxis, yAxis, zAxis);
        }

        /// <summary>
        /// Plain holder for the three axes computed by CalculateYZAxisByDirectionVector.
        /// </summary>
        private sealed class AxisCalculationResult
        {
            public AxisCalculationResult(Vector xAxis, Vector yAxis, Vector zAxis)
            {
                this.XAxis = xAxis;
                this.YAxis = yAxis;
                this.ZAxis = zAxis;
            }

            public Vector XAxis { get ; }
            public Vector YAxis { get ; }
            public Vector ZAxis { get ; }
        }
    }
}
