using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// A stiffener placed on a member, either at one position or repeated DeltaX apart.
    /// </summary>
    public class Stiffener : ProjectObjectBase
    {
        private Member member;
        private Material material;
        private double decrease;
        private StiffenerThickness thickness;
        private double positionX;
        private CoordinateSystemType coordinateSystem;
        private int repeat;
        private bool regularity;
        private double deltaX;
        private bool stiffenerOnStart;
        private bool stiffenerOnEnd;

        /// <summary>
        /// Reference member represents the member on which the Stiffeners are set on.
        /// </summary>
        public Member Member
        {
            get { return member; }
            set { member = value; }
        }



        /// <summary>
        /// Represents the material of stiffener.
        /// </summary>
        public Material Material
        {
            get { return material; }
            set { material = value; }
        }


        /// <summary>
        /// Represents the value for the length of the shift of both ends.
        /// Value is to be positive when the start point and end point is to be shifted outside.
        /// </summary>
        public double Decrease
        {
            get { return decrease; }
            set { decrease = value; }
        }




        /// <summary>
        /// Represents the thickness of the stiffener.
        /// </summary>
        public StiffenerThickness Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }



        /// <summary>
        /// Represents the position in x coordinates. Regularity needs to be false to get this value.
        /// </summary>
        public double PositionX
        {
            get { return positionX; }
            set { positionX = value; }
        }

        /// <summary>
        /// Represents the coordinate system of the x direction. This value can be either relative or absolute.
        /// </summary>
        public CoordinateSystemType CoordinateSystem
        {
            get { return coordinateSystem; }
            set { coordinateSystem = value; }
        }


        /// <summary>
        /// Represents the possible repetition of the stiffener.
        /// </summary>
        public int Repeat
        {
            get { return repeat; }
            set { repeat = value; }
        }


        /// <summary>
        /// Represents the regularity of the stiffeners.
        /// </summary>
        public bool Regularity
        {
            get { return regularity; }
            set { regularity = value; }
        }


        /// <summary>
        /// Represents the distance of succeding stiffeners.
        /// </summary>
        public double DeltaX
        {
            get { return deltaX; }
            set { deltaX = value; }
        }


        /// <summary>
        /// Stiffener on the start of member can be true or false.
        /// If this value is true stiffener is defined on the start side of the member.
        /// </summary>
        public bool StiffenerOnStart
        {
            get { return stiffenerOnStart; }
            set { stiffenerOnStart = value; }
        }


        /// <summary>
        /// Stiffener on the end of member can be true or false.
        /// If this value is true stiffener is defined on the end side of the member.
        /// </summary>
        public bool StiffenerOnEnd
        {
            get { return stiffenerOnEnd; }
            set { stiffenerOnEnd = value; }
        }

        public Stiffener()
        { }

        /// <summary>
        /// Default stiffener: material taken from the member's cross section, so mem and its
        /// CrossSection must not be null; it sits on both ends, once, at absolute position 0, with
        /// thickness T60.
        /// </summary>
        public Stiffener(int stiffId, Member mem)
        {
            Id = stiffId;
            Name = "Stiffener#" + Id.ToString();
            member = mem;
            material = mem.CrossSection.Material;
            decrease = 0;
            DeltaX = 0;
            positionX = 0;
            regularity = false;
            repeat = 1;
            stiffenerOnEnd = true;
            StiffenerOnStart = true;
            thickness = StiffenerThickness.T60;
            coordinateSystem = CoordinateSystemType.Absolute;
        }

        /// <summary>
        /// Unlike the default constructor, this one puts no stiffener on either end and places it
        /// at the given position, repeated with the given spacing.
        /// </summary>
        public Stiffener(int id, Member mem, Material material, StiffenerThickness thickness, double position, CoordinateSystemType coordSys, int repetition, double deltaX)
        {
            Id = id;
            Name = "Stiffener#" + Id.ToString();
            member = mem;
            this.material = material;
            decrease = 0;
            DeltaX = deltaX;
            positionX = position;
            regularity = false;
            repeat = repetition;
            stiffenerOnEnd = false;
            StiffenerOnStart = false;
            this.thickness = thickness;
            coordinateSystem = coordSys;
        }

    }

}
