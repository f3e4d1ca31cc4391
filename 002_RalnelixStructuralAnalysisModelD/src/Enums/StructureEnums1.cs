using System;
using System.Collections.Generic;

namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    public enum BeamShapeType
    {
        /// <summary>
        /// Line is 0, the default.
        /// </summary>
        Line,
        Arc,
        ParabolicArc,
        BezierCurve,
        Spline,
        PolyLine
    }
    /// <summary>
    /// List of built-in beam shapes.
    /// </summary>
    public enum BuildInBeamShape
    {
        /// <summary>
        /// Unknown is -1 and SFB is 0, so the values do not match the ProfileShape values 50 to 53
        /// for the same names.
        /// </summary>
        Unknown = -1,
        SFB,
        IFBA,
        IFBB,
        THQ
    }
    /// <summary>
    /// Enum definition for beam shape alignment
    /// </summary>
    public enum BeamYJustification
    {
        /// <summary>
        /// Values match MemberSystemLineAlignment, Left 8 and Right 16; Center and Origin are both
        /// 0, so they cannot be told apart.
        /// </summary>
        Left = 8,
        Center = 0,
        Origin = 0,
        Right = 16
    }
    /// <summary>
    /// Enum definition for vertical beam shape alignment
    /// </summary>
    public enum BeamZJustification
    {
        /// <summary>
        /// Values match the Top 2 and Bottom 4 bits; Center and Origin share 0.
        /// </summary>
        Top = 2,
        Center = 0,
        Origin = 0,
        Bottom = 4
    }
    /// <summary>
    /// List of geometric shapes of thinwalled sections.
    /// </summary>
    public enum GeomThinWalledShape
    {
        /// <summary>
        /// Unknown is -1; these values differ from the ProfileShape values for the same names (RHS
        /// 54 there).
        /// </summary>
        Unknown = -1,
        I,
        RHS,
        CHS,
        Angle,
        Channel,
        T,
        Fullrectangular,
        Fullcircle,
        AsymmetricI,
        RolledZ,
        Coldformedchannelsection,
        ColdformedCsection,
        ColdformedZsection
    }
}
