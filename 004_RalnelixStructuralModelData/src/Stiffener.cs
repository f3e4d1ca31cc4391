using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Stiffener placed along a member, optionally repeated Repeat times at spacing DeltaX.
    /// </summary>
    public class Stiffener : ProjectObjectBase
    {
        /// <summary>
        /// Member.
        /// </summary>
        public Member Member { get; set; }
        /// <summary>
        /// Material of structure stiffener.
        /// </summary>
        public Material Material { get; set; }
        /// <summary>
        /// Decrease of member section.
        /// </summary>
        public double Decrease { get; set; }
        /// <summary>
        /// Thickness of stiffener.
        /// </summary>
        public StiffenerThickness Thickness { get; set; }
        /// <summary>
        /// X position of stiffener.
        /// </summary>
        public double PositionX { get; set; }
        /// <summary>
        /// Coordinate system of stiffener.
        /// </summary>
        public CoordinateSystemType CoordinateSystem { get; set; }
        /// <summary>
        /// Number of repetition of stiffener.
        /// </summary>
        public int Repeat { get; set; }
        /// <summary>
        /// Regularity of stiffener.
        /// </summary>
        public bool Regularity { get; set; }
        /// <summary>
        /// Distance between the stiffeners spacing.
        /// </summary>
        public double DeltaX { get; set; }
        /// <summary>
        /// If is stiffener on start
        /// </summary>
        public bool StiffenerOnStart { get; set; }
        /// <summary>
        /// If is stiffener on end
        /// </summary>
        public bool StiffenerOnEnd { get; set; }

        /// <summary>
        /// Creates a new stiffener with default properties.
        /// </summary>
        public Stiffener()
        {
        }

        /// <summary>
        /// Creates a new stiffener with default properties.
        /// <param name="stiffId">Id of the stiffener.</param>
        /// </summary>
        /// <param name="mem">Structure member.</param>
        public Stiffener(int stiffId, Member mem)
        {
            Id = stiffId;
            Name = "Stiffener#" + Id;
            Member = mem;
            // Throws if mem or its CrossSection is null, because the material comes from the
            // member's cross-section.
            Material = mem.CrossSection.Material;
            Decrease = 0.0;
            DeltaX = 0.0;
            PositionX = 0.0;
            Regularity = false;
            // Repeat is 1, meaning a single stiffener, and the stiffener is placed at both member
            // ends.
            Repeat = 1;
            StiffenerOnEnd = true;
            StiffenerOnStart = true;
            Thickness = StiffenerThickness.T60;
            CoordinateSystem = CoordinateSystemType.Absolute;
        }

        /// <summary>
        /// Creates a new stiffener.
        /// </summary>
        /// <param name="id">Id of the stiffener.</param>
        /// <param name="mem">Structure member.</param>
        /// <param name="material">Material.</param>
        /// <param name="thickness">Thickness of the stiffener.</param>
        /// <param name="position">X position of the stiffener.</param>
        /// <param name="coordSys">Coordinate system of the stiffener.</param>
        /// <param name="repetition">Number of repetition.</param>
        /// <param name="deltaX">Delta X.</param>
        public Stiffener(int id, Member mem, Material material, StiffenerThickness thickness, double position, CoordinateSystemType coordSys, int repetition, double deltaX)
        {
            Id = id;
            Name = "Stiffener#" + Id;
            Member = mem;
            Material = material;
            Decrease = 0.0;
            DeltaX = deltaX;
            PositionX = position;
            Regularity = false;
            Repeat = repetition;
            // Unlike the two-argument constructor, this one does not place stiffeners at the
            // member ends. Regularity and Decrease are reset to their defaults.
            StiffenerOnEnd = false;
            StiffenerOnStart = false;
            Thickness = thickness;
            CoordinateSystem = coordSys;
        }
    }
}
