/*
 * Immutable parameters for CoordinateSystem.ChangeOrientation. Type chooses how X, Y and Z are
 * read: as a direction vector, or as a point whose direction from the origin is used. Rotation
 * gives the turn about the resulting X axis. The shorter constructors fill unused values with
 * zero, so the default instance changes nothing.
 */
using CSInfrastructure.CodeContracts;
using Infrastructure.Geometry.Enums;
using UnitsNet;

namespace Infrastructure.Geometry
{
    public sealed class CoordinateSystemAdjustment
    {
        public CoordinateSystemAdjustment()
            : this(CoordinateSystemAdjustmentType.None, Length.Zero, Length.Zero, Length.Zero, Angle.Zero)
        {
        }

        public CoordinateSystemAdjustment(Angle rotation)
            : this(CoordinateSystemAdjustmentType.None, Length.Zero, Length.Zero, Length.Zero, rotation)
        {
        }

        public CoordinateSystemAdjustment(CoordinateSystemAdjustmentType type, Length x, Length y, Length z)
            : this(type, x, y, z, Angle.Zero)
        {
        }

        public CoordinateSystemAdjustment(CoordinateSystemAdjustmentType type, Length x, Length y, Length z, Angle rotation)
        {
            // Rejects type values that are not declared members of the enum.
            Guard.IsDefined(type, nameof(type));

            Type = type;
            X = x;
            Y = y;
            Z = z;
            Rotation = rotation;
        }

        public CoordinateSystemAdjustmentType Type { get; }
        public Length X { get; }
        public Length Y { get; }
        public Length Z { get; }
        public Angle Rotation { get; }
    }
}
