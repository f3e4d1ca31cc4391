/*
 * Stores a 3D point as three UnitsNet lengths plus an optional index, written and read in meters
 * through the SetX and GetX style methods. Equality compares each axis within an absolute
 * tolerance of 1e-12, while the hash and the text form round each meter value to 12 decimal
 * places. The index takes no part in equality or hashing, so two points with different indices but
 * the same coordinates still match as dictionary keys.
 */
using System;
using System.Globalization;
using UnitsNet;
using UnitsNet.Units;
using CSInfrastructure;
using CSInfrastructure.CodeContracts;
using ModelExchanger.Shared.Models.Infrastructure;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public sealed class SenSolid3DPoint : IEquatable<SenSolid3DPoint>
    {
        #region Constructors
        public SenSolid3DPoint(){}
        public SenSolid3DPoint(double x, double y, double z)
        {
            SetX(x);
            SetY(y);
            SetZ(z);
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Any unit may be assigned here directly; GetX and the other getters convert to meters on
        /// read.
        /// </summary>
        public Length UnitX { get; set; }
        public Length UnitY { get; set; }
        public Length UnitZ { get; set; }
        public int? Index { get; set; }

        #endregion Properties

        public double GetX()
        {
            return UnitX.Meters;
        }
        public void SetX(double value)
        {
            UnitX = new Length(value, LengthUnit.Meter);
        }
        public double GetY()
        {
            return UnitY.Meters;
        }
        public void SetY(double value)
        {
            UnitY = new Length(value, LengthUnit.Meter);
        }

        public double GetZ()
        {
            return UnitZ.Meters;
        }
        public void SetZ(double value)
        {
            UnitZ = new Length(value, LengthUnit.Meter);
        }

        /// <summary>
        /// Uses invariant culture and rounded values, e.g. index 3 at (1.5, 0, 2) gives
        /// Id:3_X:1.5_Y:0_Z:2; an unset index prints as ?.
        /// </summary>
        public override string ToString()
        {
            return "Id:" +(Index?.ToString(CultureInfo.InvariantCulture)??"?")+
                "_X:" + (GetDoubleForHasCode(GetX()).ToString(CultureInfo.InvariantCulture)) +
                "_Y:" + (GetDoubleForHasCode(GetY()).ToString(CultureInfo.InvariantCulture)) +
                "_Z:" + (GetDoubleForHasCode(GetZ()).ToString(CultureInfo.InvariantCulture));
        }
        public bool Equals(SenSolid3DPoint other)
        {
            return Equals(other, true);
        }
        /// <summary>
        /// A reference match returns at once; otherwise only another SenSolid3DPoint can be equal,
        /// and the typed overload then skips a second reference check.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (EquatableHelp.CheckObjectReference(this,obj))
            {
                return true;
            }
            return obj is SenSolid3DPoint other && Equals(other, false);
        }
        /// <summary>
        /// if checkReference is true, the Object is tested for the equal reference, if the have the reference the test is true
        /// other it may return false although they are equal -> better performance
        /// </summary>
        /// <param name="other"></param>
        /// <param name="checkReference"></param>
        private bool Equals(SenSolid3DPoint other, bool checkReference)
        {
            if(checkReference && EquatableHelp.CheckObjectReference(this, other))
            {
                return true;
            }
            // Comparing with a tolerance rather than exactly lets tiny floating-point differences
            // still count as the same point.
            return UnitX.Equals(other.UnitX, 1e-12, ComparisonType.Absolute) &&
                   UnitY.Equals(other.UnitY, 1e-12, ComparisonType.Absolute) &&
                   UnitZ.Equals(other.UnitZ, 1e-12, ComparisonType.Absolute);
        }
        /// <summary>
        /// Mixes the rounded axis values with the multiply-by-397-and-xor pattern inside unchecked,
        /// so overflow wraps instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = GetDoubleForHasCode(GetX()).GetHashCode();
                hashCode = (hashCode * 397) ^ GetDoubleForHasCode(GetY()).GetHashCode();
                hashCode = (hashCode * 397) ^ GetDoubleForHasCode(GetZ()).GetHashCode();
                return hashCode;
            }   
        }

        /// <summary>
        /// Rounding to 12 decimals makes 0.1+0.2 and 0.3 give the same hash and text.
        /// </summary>
        private double GetDoubleForHasCode(double value)
        {
            return Math.Round(value, 12);
        }
    }
}
