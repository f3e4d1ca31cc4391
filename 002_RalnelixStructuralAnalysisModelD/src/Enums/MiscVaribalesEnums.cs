/*
 * Small shared enums: the member end, a parameter's value type, absolute or relative coordinates,
 * a member's structural role, and where a hinge sits. MemberRole sets explicit start values; the
 * other enums count from 0.
 */
namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
      public enum MemberEnd
    {
        End1,
        End2
    }
      
    public enum ParameterValueType
    {
        Unknown,
        MaterialType ,
        LongType ,
        DoubleType ,
        StringType 
    }
    
    public enum CoordinateSystemType
    {
        Absolute,
        Relative
    }

    public enum MemberRole
    {
       
        #region Unknown & General
        Unknown = -1,
        General = 0,
        #endregion

        #region Basic Steel
        Beam = 1,
        /// <summary>
        /// After Beam, the members count up by one without gaps across the regions. Column is 2,
        /// PlateRib is 12 and NonStructural is 16, so inserting a member shifts every later value.
        /// </summary>
        Column,
        GableColumn,
        SecondaryColumn,
        Rafter,
        Purlin,
        RoofBracing,
        WallBracing,
        Girt,
        TrussChord,
        TrussDiagonal,
        #endregion

        #region Plate Stresses
        PlateRib,
        #endregion

        #region BeamSlab
        BeamSlab,
        #endregion

        #region Bracing
        Brace,
        #endregion

        #region Foundation
        Footing,
        #endregion

        #region Generic
        NonStructural,
        #endregion
    }
    /// <summary>
    /// Enum for the Hinge/Slab Position.
    /// </summary>
    public enum HingePosition
    {
        Begin,
        End,
        Both
    }
}
