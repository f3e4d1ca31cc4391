using System;
using MathNet.Spatial.Euclidean;

namespace Infrastructure.Geometry
{
    /// <summary>
    /// Represents a Vector or Unit Vector
    /// </summary>
    public sealed class Vector : IEquatable<Vector>
    {
        /// <summary>
        /// Stored in meters; X, Y and Z convert back to Length on each read.
        /// </summary>
        private readonly Vector3D _vector3D;

        private Vector(Vector3D vector)
        {
            _vector3D = vector;
            IsUnitVector = false;
        }
        /// <summary>
        /// Only this constructor flags the vector as unit. Every arithmetic result is built from a
        /// Vector3D, so it is not flagged even when its length is one.
        /// </summary>
        private Vector(UnitVector3D vector)
        {
            _vector3D = new Vector3D(vector.X, vector.Y, vector.Z);
            IsUnitVector = true;
        }
        /// <summary>
        /// IsUnitVector keeps its default, false.
        /// </summary>
        private Vector(Point3D point)
        {
            _vector3D = new Vector3D(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Creates a vector in three dimensional space
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        /// <param name="z">The z coordinate</param>
        public Vector(double x, double y, double z)
            : this(UnitsNet.Length.FromMeters(x), UnitsNet.Length.FromMeters(y), UnitsNet.Length.FromMeters(z))
        {
        }

        /// <summary>
        /// Creates a vector in three dimensional space
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        /// <param name="z">The z coordinate</param>
        public Vector(UnitsNet.Length x, UnitsNet.Length y, UnitsNet.Length z)
        {
            _vector3D = new Vector3D(x.Meters, y.Meters, z.Meters);
            IsUnitVector = false;
        }

        /// <summary>
        /// The x coordinate of this <see cref="Vector"/>
        /// </summary>
        public UnitsNet.Length X => UnitsNet.Length.FromMeters(_vector3D.X);

        /// <summary>
        /// The y coordinate of this <see cref="Vector"/>
        /// </summary>
        public UnitsNet.Length Y => UnitsNet.Length.FromMeters(_vector3D.Y);

        /// <summary>
        /// The z coordinate of this <see cref="Vector"/>
        /// </summary>
        public UnitsNet.Length Z => UnitsNet.Length.FromMeters(_vector3D.Z);

        /// <summary>
        /// True if this <see cref="Vector"/> was created using the unit vector notation. Some operations can only be applied to a unit vector
        /// </summary>
        public bool IsUnitVector { get; }

        /// <summary>
        /// The magnitude of this vector. A vector with magnitude one is a unit vector.
        /// </summary>
        public double Magnitude => this._vector3D.Length;

        /// <summary>
        /// Gets the orthogonal <see cref="Vector"/> with same Magnitude as this instance.
        /// </summary>
        public Vector Orthogonal => new Vector(this._vector3D.Orthogonal); 

        /// <summary>
        /// Gets the unit vector from this vector.
        /// </summary>
        public Vector UnitVector
        {
            // A flagged unit vector returns itself. Otherwise the result of Normalize goes through
            // the unit constructor and is flagged.
            get
            {
                if (IsUnitVector)
                {
                    return this;
                }

                return new Vector(_vector3D.Normalize());
            }
        }

        /// <summary>
        /// Gets the underlying object. Used to test if an implicit or explicit conversion is applied by symmetric tests.
        /// </summary>
        /// <returns>The underlying vector object.</returns>
        internal object GetUnderlyingObject()
        {
            // The operators cast this back to Vector3D to do the arithmetic in MathNet.Spatial.
            return this._vector3D;
        }

        /// <summary>
        /// Tests whether the <see cref="Vector"/> is vertical; i.e. its x and y components are (nearly) zero
        /// </summary>
        public bool IsVertical 
        {
            get
            {
                // The tolerance is 0.001 m (1 mm) on x and y. z is ignored, so the zero vector
                // also counts as vertical.
                if (Math.Abs(this.X.Meters) < 0.001)
                {
                    return Math.Abs(this.Y.Meters) < 0.001;
                }

                return false;
            }
        }

        /// <summary>
        /// Calculates the rotation of this <see cref="Vector"/> about another <see cref="Vector"/>
        /// </summary>
        /// <param name="about">The vector or unit vector to calculate the new spatial position for this <see cref="Vector"/></param>
        /// <param name="angle">The angle to apply to this <see cref="Vector"/></param>
        /// <returns>The rotated <see cref="Vector"/></returns>
        public Vector Rotate(Vector about, UnitsNet.Angle angle)
        {
            // An infinite tolerance lets a flagged unit vector through without a length check; any
            // other axis is normalized first. The angle is passed on in radians.
            var rotationAxis = about.IsUnitVector ? UnitVector3D.Create(about.X.Meters, about.Y.Meters, about.Z.Meters, double.PositiveInfinity) : ((MathNet.Spatial.Euclidean.Vector3D)about.GetUnderlyingObject()).Normalize();
            var rotatedVector = ((Vector3D)this.GetUnderlyingObject()).Rotate(rotationAxis, MathNet.Spatial.Units.Angle.FromRadians(angle.Radians));
            return new Vector(rotatedVector);
        }

        /// <summary>
        /// The zero Vector
        /// </summary>
        public static Vector Zero => new Vector(0,0,0);

        /// <summary>
        /// Adds first and second <see cref="Vector"/>
        /// </summary>
        /// <param name="first">A vector</param>
        /// <param name="second">Another vector</param>
        /// <returns>The vector result of adding first and second vector</returns>
        public static Vector operator +(Vector first, Vector second)
        {
            // The result is never flagged as unit.
            var firstVector = (Vector3D)first.GetUnderlyingObject();
            var secondVector = (Vector3D)second.GetUnderlyingObject();
            var result = firstVector + secondVector;
            return new Vector(result);
        }

        /// <summary>
        /// Subtracts second <see cref="Vector"/> from a first <see cref="Vector"/>
        /// </summary>
        /// <param name="first">The vector from which to subtract</param>
        /// <param name="second">Another vector to subtract from the first one</param>
        /// <returns>The vector result of subtracting the second vector of the first one</returns>
        public static Vector operator -(Vector first, Vector second)
        {
            var firstVector = (Vector3D)first.GetUnderlyingObject();
            var secondVector = (Vector3D)second.GetUnderlyingObject();
            var result = firstVector - secondVector;
            return new Vector(result);
        }

        /// <summary>
        /// Negates this vector
        /// </summary>
        /// <param name="vectorToNegate">The vector to turn to the opposite direction</param>
        /// <returns>The vector result of negating it</returns>
        public static Vector operator -(Vector vectorToNegate)
        {
            var vector = (Vector3D)vectorToNegate.GetUnderlyingObject();
            var resultVector = vector.Negate();
            return new Vector(resultVector);
        }

        /// <summary>
        /// Gets the unit vector from the given vector
        /// </summary>
        /// <param name="vectorToNormalize">The vector or unit vector to normalize</param>
        /// <returns>The vector result of normalizing it</returns>
        public static Vector operator !(Vector vectorToNormalize)
        {
            // A flagged unit vector is returned as the same instance, not a copy.
            if (vectorToNormalize.IsUnitVector)
            {
                return vectorToNormalize;
            }

            var vector = (Vector3D)vectorToNormalize.GetUnderlyingObject();
            var resultVector = vector.Normalize();
            return new Vector(resultVector);
        }

        /// <summary>
        /// Scales a vector with the inverse of a given value
        /// </summary>
        /// <param name="vectorToScale">The vector or unit vector to scale</param>
        /// <param name="scalar">The scalar to divide it by</param>
        /// <returns>The vector result of scaling it</returns>
        public static Vector operator /(Vector vectorToScale, double scalar)
        {
            // Scales by the reciprocal of scalar.
            var vector = (Vector3D)vectorToScale.GetUnderlyingObject();
            var resultVector = vector.ScaleBy(1.0 / scalar);
            return new Vector(resultVector);
        }

        /// <summary>
        /// Scales a vector with a given value
        /// </summary>
        /// <param name="vectorToScale">The vector or unit vector to scale</param>
        /// <param name="scalar">The scalar to scale it with</param>
        /// <returns>The vector result of scaling it</returns>
        public static Vector operator *(Vector vectorToScale, double scalar)
        {
            var vector = (Vector3D)vectorToScale.GetUnderlyingObject();
            var resultVector = vector.ScaleBy(scalar);
            return new Vector(resultVector);
        }

        /// <summary>
        /// Scales a vector with a given value
        /// </summary>
        /// <param name="vectorToScale">The vector or unit vector to scale</param>
        /// <param name="scalar">The scalar to scale it with</param>
        /// <returns>The vector result of scaling it</returns>
        public static Vector operator *(double scalar, Vector vectorToScale)
        {
            return vectorToScale * scalar;
        }

        /// <summary>
        /// Gets the cross product of first and second vector
        /// </summary>
        /// <param name="first">A vector</param>
        /// <param name="second">Another vector</param>
        /// <returns>A vector which direction is orthogonal to the two specified vectors</returns>
        public static Vector operator *(Vector first, Vector second)
        {
            // Vector * Vector is the cross product, not the dot product; the dot product is |.
            // Example: x × y gives z.
            var firstVector = (Vector3D)first.GetUnderlyingObject();
            var secondVector = (Vector3D)second.GetUnderlyingObject();
            var result = firstVector.CrossProduct(secondVector);
            return new Vector(result);
        }

        /// <summary>
        /// Gets the magnitude of this vector
        /// </summary>
        /// <param name="vectorToCalculateSizeFor">The vector or unit vector to calculate the magnitude for</param>
        /// <returns>The magnitude of this vector</returns>
        public static double operator ~(Vector vectorToCalculateSizeFor)
        {
            // Same value as Magnitude.
            return ((Vector3D)vectorToCalculateSizeFor.GetUnderlyingObject()).Length;
        }

        /// <summary>
        /// Gets the dot product of first and second vector
        /// </summary>
        /// <param name="first">A vector</param>
        /// <param name="second">Another vector</param>
        /// <returns>The size of the dot product of first and second vector</returns>
        public static double operator |(Vector first, Vector second)
        {
            var firstVector = (Vector3D)first.GetUnderlyingObject();
            var secondVector = (Vector3D)second.GetUnderlyingObject();
            var result = firstVector.DotProduct(secondVector);
            return result;
        }

        /// <summary>
        /// Performs an explicit conversion from <see cref="Point"/> to <see cref="Vector"/>.
        /// </summary>
        /// <param name="point">The <see cref="Point"/> that should be converted to a <see cref="Vector"/></param>
        /// <returns>The converted vector.</returns>
        public static explicit operator Vector(Point point)
        {
            var pointPoint3D = (Point3D)point.GetUnderlyingObject();
            return new Vector(pointPoint3D);
        }

        /// <summary>
        /// Performs an explicit conversion from <see cref="Vector3D"/> to <see cref="Vector"/>.
        /// </summary>
        /// <param name="mathNetVector">The vector to convert.</param>
        /// <returns>The converted vector.</returns>
        public static explicit operator Vector(Vector3D mathNetVector)
        {
            return new Vector(mathNetVector);
        }

        /// <summary>
        /// Tests if two <see cref="Vector" /> are equal.
        /// </summary>
        /// <param name="first">A Vector.</param>
        /// <param name="second">Another Vector.</param>
        /// <returns>True if the two specified vectors are equal.</returns>
        public static bool operator ==(Vector first, Vector second)
        {
            // This handles null on the left; Equals handles null on the right.
            if ((object)first == null)
            {
                return (object)second == null;
            }

            return first.Equals(second);
        }

        /// <summary>
        /// Tests if two <see cref="Vector" /> are unequal.
        /// </summary>
        /// <param name="first">A Vector to test.</param>
        /// <param name="second">Another Vector to test.</param>
        /// <returns>True if the specified vectors are not equal.</returns>
        public static bool operator !=(Vector first, Vector second)
        {
            if ((object)first == null)
            {
                return (object)second != null;
            }

            return !first.Equals(second);
        }

        /// <inheritdoc />
        public bool Equals(Vector? other)
        {
            if ((object?)other == null)
            {
                return false;
            }
            
            var otherPoint = (Vector3D)other.GetUnderlyingObject();
            // Two vectors are equal when their coordinates agree within 0.01 m, not exactly.
            return this._vector3D.Equals(otherPoint, 0.01);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if ((object)this == obj)
            {
                return true;
            }

            // Only another Vector can be equal.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((Vector)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return this._vector3D.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"({this.X}, {this.Y}, {this.Z})";
        }
    }
}
