/*
 * Alignment and origin options for steel members and profiles. MemberSystemLineAlignment is a
 * bit-flag set in which each corner adds one vertical bit and one horizontal bit, so TopLeft is 2
 * + 8 = 10 and BottomRight is 4 + 16 = 20.
 */
using System;

namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    public enum MemberAlignment
    {
        Top,
        Centre,
        Bottom
    }

    public enum Origin
    {
        FromStart,
        FromEnd
    }

    [Flags]
    public enum MemberSystemLineAlignment
    {
        None = 0,
        Centre = 1,
        Top = 2,
        Bottom = 4,
        Left = 8,
        TopLeft = Top + Left,
        BottomLeft = Bottom + Left,
        Right = 16,
        TopRight = Top + Right,
        BottomRight = Bottom + Right
    }

    public enum ArbitraryProfileAlignment
    {
        Default,
        CentreLine,
        TopSurface,
        BottomSurface,
        LeftSurface,
        RightSurface,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
