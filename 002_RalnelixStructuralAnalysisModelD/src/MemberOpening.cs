namespace Ralnelix.Structural.Analysis.ModelData
{
    using System;
    using System.Linq;
    using Ralnelix.Structural.Analysis.ModelData.Enums;
    using System.Xml.Serialization;

    /// <summary>
    /// MemberOpening for the structural model.
    /// </summary>
    [Serializable]
    public class MemberOpening : ProjectObjectBase
    {
        /// <summary>
        /// Member that has object.
        /// </summary>
        private Member member;

        /// <summary>
        /// Shape of the opening.
        /// </summary>
        private MemberOpeningShape shape;

        /// <summary>
        /// Size of the opening B.
        /// </summary>
        private double b;

        /// <summary>
        /// Size of the opening H.
        /// </summary>
        private double h;

        /// <summary>
        /// Size in direction D.
        /// </summary>
        private double d;

        /// <summary>
        /// X-direction distnace from origin to center of opening.
        /// </summary>
        private double xDistance;

        /// <summary>
        /// Y-direction distnace from origin to center of opening.
        /// </summary>
        private double yDistance;

        /// <summary>
        /// Coordinate system of distance.
        /// </summary>
        private Origin originSide;

        /// <summary>
        /// Coordinate system of launching.
        /// </summary>
        private CoordinateSystemType coordinateSystem;

        /// <summary>
        /// Type of regularity.
        /// </summary>
        private bool regularity;

        /// <summary>
        /// Distance from previous opening if regularity is true.
        /// </summary>
        private double deltaX;

        /// <summary>
        /// Number of times that use.
        /// </summary>
        private int repeat;

        /// <summary>
        /// Angle that use in degree geometry.
        /// </summary>
        private double alpha;

        /// <summary>
        /// DegreeToRadian constant
        /// </summary>
        public const double DegreeToRadian = System.Math.PI / 180.0;

        /// <summary>
        /// Member that has object.
        /// </summary>
        [XmlIgnore]
        public Member Member
        {
            get
            {
                return this.member;
            }

            set
            {
                this.member = value;
            }
        }

        /// <summary>
        /// Shape of the opening.
        /// </summary>
        public MemberOpeningShape Shape
        {
            get
            {
                return this.shape;
            }

            set
            {
                this.shape = value;
            }
        }

        /// <summary>
        /// Size of the opening B.
        /// </summary>
        public double B
        {
            get
            {
                return this.b;
            }

            set
            {
                this.b = value;
            }
        }

        /// <summary>
        /// Size of the opening H.
        /// </summary>
        public double H
        {
            get
            {
                return this.h;
            }

            set
            {
                this.h = value;
            }
        }

        /// <summary>
        /// Size in direction D.
        /// </summary>
        public double D
        {
            get
            {
                return this.d;
            }

            set
            {
                this.d = value;
            }
        }

        /// <summary>
        /// X-direction distnace from origin to center of opening.
        /// </summary>
        public double XDistance
        {
            get
            {
                return this.xDistance;
            }

            set
            {
                this.xDistance = value;
            }
        }

        /// <summary>
        /// Y-direction distnace from origin to center of opening.
        /// </summary>
        public double YDistance
        {
            get
            {
                return this.yDistance;
            }

            set
            {
                this.yDistance = value;
            }
        }

        /// <summary>
        /// Coordinate system of distance.
        /// </summary>
        public Origin OriginSide
        {
            get
            {
                return this.originSide;
            }

            set
            {
                this.originSide = value;
            }
        }

        /// <summary>
        /// Coordinate system of launching.
        /// </summary>
        public CoordinateSystemType CoordinateSystem
        {
            get
            {
                return this.coordinateSystem;
            }

            set
            {
                this.coordinateSystem = value;
            }
        }

        /// <summary>
        /// Type of regularity.
        /// </summary>
        public bool Regularity
        {
            get
            {
                return this.regularity;
            }

            set
            {
                this.regularity = value;
            }
        }

        /// <summary>
        /// Distance from previous opening if regularity is true.
        /// </summary>
        public double DeltaX
        {
            get
            {
                return this.deltaX;
            }

            set
            {
                this.deltaX = value;
            }
        }

        /// <summary>
        /// Number of times that use.
        /// </summary>
        public int Repeat
        {
            get
            {
                return this.repeat;
            }

            set
            {
                this.repeat = value;
            }
        }

        /// <summary>
        /// Angle that use in degree geometry.
        /// </summary>
        public double Alpha
        {
            get
            {
                return this.alpha;
            }

            set
            {
                this.alpha = value;
            }
        }

        /// <summary>
        /// Angle that use in degree geometry.
        /// </summary>
        public double AlphaInDegree
        {
            get
            {
                // Alpha is kept in radians. Example: an Alpha of PI / 2 reads as 90.
                return this.alpha * (180.0 / Math.PI);
            }
        }

        /// <summary>
        /// Absolute DeltaX value.
        /// </summary>
        public double DeltaXAbsolute
        {
            get
            {
                double absoulteDistance = this.deltaX;
                // Member must be assigned before this is read. The member length is the straight
                // distance between its start and end nodes.
                double memberLength = this.member.StartNode.Distance(this.member.EndNode);
                // A relative spacing is a fraction of the member length. Example: a member 6.0
                // long with DeltaX 0.5 gives 3.0, and an absolute DeltaX is returned unchanged.
                if (this.coordinateSystem == CoordinateSystemType.Relative)
                {
                    absoulteDistance = memberLength * (absoulteDistance);
                }

                return absoulteDistance;
            }
        }

        /// <summary>
        /// Absolute distance of XDistance according to member length.
        /// </summary>
        public double XDistanceAbsolute
        {
            get
            {
                // The fraction is scaled to a length before the FromEnd mirroring below, because
                // that mirroring subtracts from the member length in absolute units. Example: a
                // member 6.0 long with a relative XDistance of 0.25 gives 1.5, and with FromEnd it
                // gives 4.5.
                double relativeDistance = xDistance;
                // Member and both of its nodes must be set before this is read. Member is excluded
                // from XML, so a deserialized opening needs it assigned again.
                double memberLength = this.member.StartNode.Distance(this.member.EndNode);
                if (this.coordinateSystem == CoordinateSystemType.Relative)
                {
                    relativeDistance = memberLength * (relativeDistance);
                }

                // Mirroring applies only to the position, not to DeltaX, so the spacing keeps its
                // size whichever end is measured from.
                if (this.originSide == Origin.FromEnd)
                {
                    relativeDistance = memberLength - relativeDistance;
                }

                return relativeDistance;
            }
        }

        /// <summary>
        /// Initializes a new instance of the MemberOpening class.
        /// </summary>
        /// <param name="id">Corresponding id.</param>
        public MemberOpening(int id)
        {
            this.Id = id;
            // The default name is "OM" followed by the id, so id 7 gives "OM7".
            string name = "OM" + id;
            this.Name = name;
            // Defaults give a single opening with no repetition, placed in absolute units measured
            // from the member start.
            this.repeat = 1;
            this.regularity = false;
            this.deltaX = 0.0;
            this.coordinateSystem = CoordinateSystemType.Absolute;
            this.originSide = Origin.FromStart;
        }

        /// <summary>
        /// Initializes a new instance of the MemberOpening class.
        /// </summary>
        public MemberOpening()
        {
        }

        /// <summary>
        /// Equal check.
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <returns>True or false.</returns>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            // Any object that is not a MemberOpening, including null, is unequal.
            MemberOpening temp = obj as MemberOpening;
            if (temp != null)
            {
                // Compares Name and every geometric value, but not Id or Member. Each difference
                // of doubles is rounded to 8 decimals, so values closer than about 5e-9 count as
                // equal.
                if (this.Name == temp.Name &&
                    Math.Round(this.Alpha - temp.alpha, 8) == 0 &&
                    Math.Round(this.B - temp.B, 8) == 0 &&
                    this.CoordinateSystem == temp.CoordinateSystem &&
                    Math.Round(this.D - temp.D, 8) == 0 &&
                    Math.Round(this.DeltaX - temp.DeltaX, 8) == 0 &&
                    Math.Round(this.H - temp.H, 8) == 0 &&
                    this.OriginSide == temp.OriginSide &&
                    this.Regularity == temp.Regularity &&
                    this.Repeat == temp.Repeat &&
                    this.Shape == temp.shape &&
                    Math.Round(this.XDistance - temp.XDistance, 8) == 0 &&
                    Math.Round(this.YDistance - temp.YDistance, 8) == 0)
                    isEqual = true;
            }

            return isEqual;
        }

        /// <summary>
        /// Hash code.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
