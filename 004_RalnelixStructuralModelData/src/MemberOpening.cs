using System;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Member opening question
    /// </summary>
    [Serializable()]
    public class MemberOpening : ProjectObjectBase
    {      
        #region Public constant values

        /// <summary>
        /// Degree to radian
        /// </summary>
        public const double DegreeToRadian = 2.0 * Math.PI / 360.0;

        #endregion

        #region Ctor, Dtor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">Id</param>
        public MemberOpening(int id)
        {
            // The opening starts as a single opening (Repeat 1, not regular) measured in absolute
            // units from the member start; the name is "OM" followed by the id.
            this.Id = id;
            String name = "OM" + id;
            this.Name = name;
            this.Repeat = 1;
            this.Regularity = false;
            this.DeltaX = 0.0;
            this.CoordinateSystem = CoordinateSystemType.Absolute;
            this.OriginSide = Origin.FromStart;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public MemberOpening()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Referred member
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Member Member{get;set;}

        /// <summary>
        /// Opening shape
        /// </summary>
        public MemberOpeningShape Shape{get;set;}

        /// <summary>
        /// Opening width
        /// </summary>
        public double B { get; set; }

        /// <summary>
        /// Opening height
        /// </summary>
        public double H { get; set; }

        /// <summary>
        /// Opening diameter of circular type
        /// </summary>
        public double D { get; set; }

        /// <summary>
        /// Opening distance in x coordinate
        /// </summary>
        public double XDistance { get; set; }

        /// <summary>
        /// Opening distance in y coordinate
        /// </summary>
        public double YDistance { get; set; }

        /// <summary>
        /// The origin side used for calculation of XDistance.
        /// </summary>
        public Origin OriginSide { get; set; }

        /// <summary>
        /// Is the coordinate system absolute or relative to
        /// the member length
        /// </summary>
        public CoordinateSystemType CoordinateSystem { get; set; }

        /// <summary>
        /// Are multiple openings regularly distributed
        /// </summary>
        public bool Regularity { get; set; }

        /// <summary>
        /// Distance of the first opening to the last one
        /// </summary>
        public double DeltaX { get; set; }

        /// <summary>
        /// In case of regular distribution, the number of
        /// openings is more or less than one.
        /// </summary>
        public int Repeat { get; set; }

        /// <summary>
        /// Alpha
        /// </summary>
        public double Alpha { get; set; }

        /// <summary>
        /// Alpha in degree
        /// </summary>
        public double AlphaInDegree
        {
            get
            {
                // Alpha is held in radians; for example Alpha = π/2 gives 90.
                return Alpha * (180.0 / Math.PI);
            }
        }

        /// <summary>
        /// Distance of the first opening to the last one
        /// </summary>
        public double DeltaXAbsolute
        {
            get
            {
                double result = DeltaX;
                // Member is excluded from XML, so after deserialization it is null until
                // reattached, and this getter throws until then.
                double memberLength = Member.StartNode.Distance(Member.EndNode);
                if (this.CoordinateSystem == CoordinateSystemType.Relative)
                {
                    // In relative mode DeltaX is a fraction of the member length; for example 0.25
                    // on a 8.0 long member gives 2.0.
                    result = memberLength * result;
                }
                return result;
            }
        }

        /// <summary>
        /// Get x distance considering member length in absolute mode
        /// </summary>
        public double XDistanceAbsolute
        {
            get
            {
                double result = XDistance;
                // Same requirement as DeltaXAbsolute: Member and both of its nodes must be set
                // before reading this.
                double memberLength = Member.StartNode.Distance(Member.EndNode);
                if (CoordinateSystem == CoordinateSystemType.Relative)
                {
                    // Scaling comes first and mirroring second; swapping them would subtract a
                    // fraction from a length.
                    result = memberLength * result;
                }

                if (this.OriginSide == Origin.FromEnd)
                {
                    // From the end, the distance is mirrored; for example 2.0 on a 10.0 long
                    // member gives 8.0 from the start.
                    result = memberLength - result;
                }
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Checks objects for equality
        /// </summary>
        /// <param name="obj">The object to be compared</param>
        /// <returns>True - if instances are equal, False - otherwise</returns>
        public override bool Equals(object obj)
        {
            bool result = false;

            MemberOpening memberOpening = obj as MemberOpening;
            // Doubles are equal when their difference rounds to zero at 8 decimals. Id and Member
            // are not compared, but GetHashCode uses Id.
            if (memberOpening != null
                && this.Name == memberOpening.Name
                && Math.Round(this.Alpha - memberOpening.Alpha, 8) == 0
                && Math.Round(this.B - memberOpening.B, 8) == 0
                && this.CoordinateSystem == memberOpening.CoordinateSystem
                && Math.Round(this.D - memberOpening.D, 8) == 0
                && Math.Round(this.DeltaX - memberOpening.DeltaX, 8) == 0
                && Math.Round(this.H - memberOpening.H, 8) == 0
                && this.OriginSide == memberOpening.OriginSide
                && this.Regularity == memberOpening.Regularity
                && this.Repeat == memberOpening.Repeat
                && this.Shape == memberOpening.Shape
                && Math.Round(this.XDistance - memberOpening.XDistance, 8) == 0
                && Math.Round(this.YDistance - memberOpening.YDistance, 8) == 0)
            {
                result = true;
            }


            return result;
        }

        /// <summary>
        /// Get hash code of the instance
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Two openings that Equals treats as equal but that have different ids get different
            // hash codes.
            return Id.GetHashCode();
        }
    }
}
