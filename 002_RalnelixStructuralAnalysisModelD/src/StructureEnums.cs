/*
 * Project-wide enums for how much of an element must lie inside for allocation, how cut numbers
 * are found, what changed on an element, load validity ranges, reinforcement and stirrup kinds,
 * origin and coordinate type, and stiffener thickness steps.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public enum AllocationType
    {
        AllInside,
        PartInside,
        MajorPartInside
    }

    public enum CalcOfCutNumbers
    {
        Automatic,
        User
    }

    /// <summary>
    /// None is 1 rather than 0, so it is a bit of its own that combines with the others, and a
    /// value of 0 has no name. New and Position together give 2 | 16 = 18.
    /// </summary>
    [Flags]
    public enum ChangeType
    {
        None = 1,
        New = 2,
        CrossSection = 4,
        Dimension = 8,
        Position = 16,
        Rotation = 32,
        Material = 64,
        Hinge = 128,
        Opening = 256,
        Deleted = 512
    }
    #region Main Project Enums
    
    public enum LoadValidity
    {
        All,
        NegativeZ,
        PositiveZ,
        FromTo,
        ZeroZ,
        NegativeZWithZero,
        PositiveZWithZero
    }

    public enum ReinforcementType
    {
        One_D,
        Two_D,
        Free
    }

    public enum OrigionType
    {
        FromStart,
        FromEnd
    }

    public enum StirrupType
    {
        Single,
        Double,
        Trippled
    }
    #endregion

    public enum CoordinateType
    {
        Absoulte,
        Relative
    }

    /// <summary>
    /// Each name gives the step, while the underlying value is only its index, from 0 for T6 to 14
    /// for T100.
    /// </summary>
    public enum StiffenerThickness
    {
        T6,
        T8,
        T10,
        T12,
        T15,
        T20,
        T25,
        T30,
        T35,
        T40,
        T45,
        T50,
        T60,
        T75,
        T100
    }
}
