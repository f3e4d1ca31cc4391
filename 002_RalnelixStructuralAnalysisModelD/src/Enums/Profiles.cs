/*
 * Profile shape catalogues: one enum per family (pairs, timber, sheet-welded, precast, closed,
 * concrete, geometric and steel rolled), ProfileSheetingShape for sheeting troughs, and
 * ProfileShape, which gathers names from the families under one numbering. Every shape enum here
 * except ProfileSheetingShape uses -1 for Unknown. The same name mostly has different values in
 * different enums, so casting the integer from one enum to another does not keep the name. For
 * example, PairsShape.UC2 is 1 while ProfileShape.UC2 is 86.
 */
using System.Collections.Generic;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Helper;


namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    public enum ProfileSheetingShape
    {
        Re_Entrant_Trough,

        Open_Trough
    }

    /// <summary>
    /// Values run from 0 for I2 to 18 for CFLT2. ProfileShape holds the same names in the same
    /// order at 85 to 103, an offset of 85.
    /// </summary>
    public enum PairsShape
    {
        Unknown = -1,
        I2,
        UC2,
        UO2,
        LT2,
        LX2,
        LU2,
        LX4,
        LU4,
        LTn2,
        LUn2,
        LXr2,
        xTube2,
        xLC4,
        Ivar,
        CFUo2,
        CFUc2,
        CFCo2,
        CFCc2,
        CFLT2
    }
    /// <summary>
    /// List of predefined standard timber shapes of timber.
    /// </summary>
    public enum TimberShape
    {
        /// <summary>
        /// The members after Unknown are numbered 0 to 15; for example, Rect2 is 7 here but 115 in
        /// ProfileShape.
        /// </summary>
        Unknown = -1,

        Rectangle,

        Circle,

        Rec2, 

        Rec3,

        Tshape,

        IAsymmetricshape,

        Ishape,

        Rect2, 

        Rect3,

        Cross,

        Elfill2_1, 

        Elfill2_3, 

        Elfill3_2,  

        Boxshape,

        Box1,

        Box2
    }
    /// <summary>
    /// List of predefined standard welded shapes.
    /// </summary>
    public enum SheetWeldedShape
    {
        /// <summary>
        /// Iw starts at 0 and SIN2 ends at 17. ProfileShape keeps this order from 67, so Iw_rail,
        /// which is 14 here, is 81 there.
        /// </summary>
        Unknown = -1,
        Iw,

        Iwn,

        Uw,

        Tw,

        Lw,

        IIw,

        TTw,

        Iw_2L,

        Lw_LI,

        Iw_Lr,

        IXw,

        IXwn,

        IW_Twl,

        Iw_Twr,

        Iw_rail,

        Iwn_rail,

        SIN1,

        SIN2
    }
    /// <summary>
    /// List of precast shapes.
    /// </summary>
    public enum PrecastShape
    {
        /// <summary>
        /// SingleT and DoubleT are 0 and 1 here but 6 and 7 in ProfileShape. Precast3 to Precast7
        /// (2 to 6) sit at 122 to 126 there.
        /// </summary>
        Unknown = -1,
        SingleT,

        DoubleT,

        Precast3,

        Precast4,

        Precast5,

        Precast6,

        Precast7
    }
    /// <summary>
    /// List of closed shapes.
    /// </summary>
    public enum ClosedShape
    {
        /// <summary>
        /// Boxfl to I_2Pl take 0 to 10; ProfileShape keeps the same order at 104 to 114.
        /// </summary>
        Unknown = -1,

        Boxfl,

        Boxweb,

        BoxU2,

        BoxI2,

        Box2U_2PI,

        BoxL2,

        BoxL4,

        BoxU_Pl,

        BoxPl_L,

        PolygonWithHole,

        I_2Pl
    }
    /// <summary>
    /// List of Concrete shapes
    /// </summary>
    public enum ConcreteShape
    {
        /// <summary>
        /// Rectangle, Tshape, Lshape, Circle and Oval have the same values here as in ProfileShape
        /// (0, 2, 3, 4 and 5). IAsymmetricshape (1) and LInverted (6) do not.
        /// </summary>
        Unknown = -1,
        Rectangle,

        IAsymmetricshape,

        Tshape,

        Lshape,

        Circle,

        Oval,

        LInverted
    }
    /// <summary>
    /// List of predefined standard geometric shapes.
    /// </summary>
    public enum GeometricShape
    {
        Unknown = -1,
        /// <summary>
        /// Values are written out from 0 to 14; IAsymmetricshape is 0 here but 10 in ProfileShape.
        /// </summary>
        IAsymmetricshape = 0,
        Ishape = 1,
        Rectangle = 2,
        Circle = 3,
        Oval = 4,
        Tshape = 5,
        Lshape = 6,
        Ushape = 7,
        Tubeshape = 8,
        Xshape = 9,
        Zshape = 10,
        Oshape = 11,
        Cshape = 12,
        OAsymmetricshape = 13,
        Polygon = 14
    }
    /// <summary>
    /// List of steel rolled shapes.
    /// </summary>
    public enum SteelRolledShape
    {
        /// <summary>
        /// Values are explicit and sparse, with gaps such as 7 to 11 and 110 to 151.
        /// </summary>
        Unknown = -1,

        IShape = 1,

        RectangularHollow = 2,

        CircularHollow = 3,

        LShape = 4,

        CShape = 5,

        TShape = 6,
        
        Rectangle = 7,

        Circle = 11,

        IAsymmetricShape = 101,

        ZShape = 102,

        ColdRolled = 110,

        Rail = 151,

        VirtualJoist = 160
    }
    
    /// <summary>
    /// Value 1 and the range 23 to 44 have no member, so stepping through integers meets unnamed
    /// values where Enum.GetValues would not.
    /// </summary>
    public enum ProfileShape
    {

        Unknown = -1,

        Rectangle = 0,

        Tshape = 2,

        Lshape = 3,

        Circle = 4,

        Oval = 5,

        SingleT = 6,

        DoubleT = 7,

        HollowCore =8 ,

        LInverted =9 ,
        
        IAsymmetricshape = 10,
        Ishape = 11,
        Ushape = 12,
        Tubeshape = 13,
        Xshape = 14,
        Zshape = 15,
        Cshape = 16,
        Oshape = 17,
        OAsymmetricshape =18,
        Rec2 = 19,
        Rec3 = 20,
       Boxshape = 21,
       Box1 = 22,

       #region Close Formed

       /// <summary>
       /// From 45 onward the blocks continue one count without gaps up to 126.
       /// </summary>
       RectangularHollow = 45,
       CircularHollow = 46,
       UserDefined = 47,
       Parametric = 48,
       Polygon = 49,

       #endregion

       #region Non Predefined

       //Specific Profile for Footing
       SFB = 50,

       /// <summary>
       /// SFB, IFBA, IFBB and THQ take 50 to 53 here; they carry the names of BuildInBeamShape,
       /// where they are 0 to 3.
       /// </summary>
       IFBA = 51,

       IFBB = 52,

       THQ = 53,


       //Specific Profile for steel
       RHS = 54,

       CHS = 55,

       I = 56,

       T = 57,

       Angle = 58,

       Channel = 59,

       Fullrectangular = 60,

       Fullcircle = 61,

       AsymmetricI = 62,

       RolledZ = 63,

       Coldformedchannelsection = 64,

       ColdformedCsection = 65,

       ColdformedZsection = 66,

       #endregion

       #region SheetWeldedShape

       Iw = 67,

       Iwn = 68,

       Uw = 69,

       Tw = 70,

       Lw = 71,

       IIw = 72,

       TTw = 73,

       Iw_2L = 74,

       Lw_LI = 75,

       Iw_Lr = 76,

       IXw = 77,

       IXwn = 78,

       IW_Twl = 79,

       Iw_Twr = 80,

       Iw_rail = 81,

       Iwn_rail = 82,

       SIN1 = 83,

       SIN2 = 84,

       #endregion

       #region Pairs Shape

       I2 = 85,

       UC2 = 86,

       UO2 = 87,

       LT2 = 88,

       LX2 = 89,

       LU2 = 90,

       LX4 = 91,

       LU4 = 92,

       LTn2 = 93,

       LUn2 = 94,

       LXr2 = 95,

       xTube2 = 96,

       xLC4 = 97,

       Ivar = 98,

       CFUo2 = 99,

       CFUc2 = 100,

       CFCo2 = 101,

       CFCc2 = 102,

       CFLT2 = 103,

       #endregion

       #region Closed Shape

       Boxfl = 104,

       Boxweb = 105,

       BoxU2 = 106,

       BoxI2 = 107,

       Box2U_2PI = 108,

       BoxL2 = 109,

       BoxL4 = 110,

       BoxU_Pl = 111,

       BoxPl_L = 112,

       PolygonWithHole = 113,

       I_2Pl = 114,

       #endregion

       #region Timber Shapes

       /// <summary>
       /// Only the timber names not declared earlier are in this block; Rec2, Rec3, Boxshape and
       /// Box1 keep 19 to 22 above.
       /// </summary>
       Rect2 = 115,

       Rect3 = 116,

       Cross = 117,

      Elfill2_1 = 118,

      Elfill2_3 = 119,

      Elfill3_2 = 120,

       Box2 = 121,

       #endregion

       #region Precast Shapes

       Precast3 = 122,

       Precast4 = 123,

       Precast5 = 124,

       Precast6 = 125,

       Precast7 = 126
       
       #endregion

    }
}
