using System;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Helper;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    /// <summary>
    /// Enum for the Duration of the load
    /// </summary>
    public enum LoadDuration
    {
        Long,
        Medium,
        Short,
        Instantaneous
    }

    /// <summary>
    /// Enum for type of Load
    /// </summary>
    public enum LoadType
    {
        SelfWeight,
        Standard,
        Static
    }

    /// <summary>
    /// Enum for the type of action
    /// </summary>
    public enum ActionType
    {
        Permanent,
        Variable
    }

    /// <summary>
    /// Enum for the base load type
    /// </summary>
    public enum BaseLoadType
    {
        Force
    }

    /// <summary>
    /// Enum for the type of line load
    /// </summary>
    public enum LineLoadType
    {
        Force,
        SelfWeight
    }

    /// <summary>
    /// Enum for the type of load combination
    /// </summary>
    public enum LoadCombinationType
    {
        /// <summary>
        /// Members keep their default order-based values, so inserting one in the middle shifts
        /// every value stored as a number.
        /// </summary>
        EnvelopeUltimate,
        EnvelopeServiceability,
        LinearUltimate,
        LinearServiceability,
        EN_ULS_STR_GEO_SetB,
        EN_Accidental_1,
        EN_Accidental_2,
        EN_Seismic,
        EN_SLS_Characteristic,
        EN_SLS_Frequent,
        EN_SLS_Quasi_permanent,
        EN_ULS_STR_GEO_SetC
    }

    /// <summary>
    /// Enum for the direction of the load
    /// </summary>
    public enum LoadDirection
    {
        NegativeZ,
        PositiveZ,
        NegativeY,
        PositiveY,
        NegativeX,
        PositiveX
    }

    /// <summary>
    /// Load group coefficients for the British template
    /// </summary>
    public enum LoadGroupCoeffForBritishTemplate
    {
        Imposed,
        Wind,
        Temperature,
        VerticalCrane,
        HorizontalCrane
    }

    /// <summary>
    /// Load group coefficients for the EC envelope template
    /// </summary>
    public enum LoadGroupCoeffForEcEnvTemplate
    {
        /// <summary>
        /// Same names as LoadGroupCoeffForEuroTemplate but numbered 0 to 10 with no gaps, so the
        /// two enums cannot be cast into each other by value.
        /// </summary>
        CatA,
        CatB,
        CatC,
        CatD,
        CatE,
        CatF,
        CatG,
        CatH,
        Snow,
        Wind,
        Temperature
    }

    /// <summary>
    /// Load group coefficients for the Euro template
    /// </summary>
    public enum LoadGroupCoeffForEuroTemplate
    {
        /// <summary>
        /// Explicit values leave gaps at 9 and 10, so Wind is 11; casting a plain index such as 9
        /// gives an undefined member.
        /// </summary>
        CatA = 0,
        CatB = 1,
        CatC = 2,
        CatD = 3,
        CatE = 4,
        CatF = 5,
        CatG = 6,
        CatH = 7,
        Snow = 8,
        Wind = 11,
        Temperature = 12
    }

    /// <summary>
    /// Load group coefficients for the IBC template
    /// </summary>
    public enum LoadGroupCoeffForIBCTemplate
    {
        /// <summary>
        /// Value 4 and value 8 are unused here, so numbering this list from 0 in order would map
        /// members wrongly.
        /// </summary>
        Live = 0,
        RoofLive = 1,
        Wind = 2,
        Snow = 3,
        EarthQuake = 5,
        Rain = 6,
        Temperature = 7,
        MaxSeismic = 9,
        Lateral = 10,
        Fluids = 11
    }

    /// <summary>
    /// Load group coefficients for the Imperial template
    /// </summary>
    public enum LoadGroupCoeffForImperialTemplate
    {
        /// <summary>
        /// Value 5 is skipped, so Temperature is 6 and not 5.
        /// </summary>
        Live = 0,
        RoofLive = 1,
        Wind = 2,
        Snow = 3,
        EarthQuake = 4,
        Temperature = 6
    }

    /// <summary>
    /// Enum for the relation within a load group
    /// </summary>
    public enum LoadGroupRelation
    {
        Standard,
        Exclusive,
        Together
    }

    /// <summary>
    /// Enum for the type of load group
    /// </summary>
    public enum LoadGroupType
    {
        Permanent,
        Variable,
        Accidental,
        Seismic
    }

    /// <summary>
    /// Enum for the specification of the load
    /// </summary>
    public enum LoadSpecification
    {
        Standard,
        Temperature,
        Earthquake
    }

    /// <summary>
    /// Enum for the direction of load transfer on a panel
    /// </summary>
    public enum LoadTransferDirection
    {
        X_LCS_Panel,
        Y_LCS_Panel,
        All_LCS_Panel
    }

    /// <summary>
    /// Enum for the method of load transfer
    /// </summary>
    public enum LoadTransferMethod
    {
        FixedLinkWithBeams,
        HingedLinkWithBeam,
        Standard,
        TributaryArea
    }

    /// <summary>
    /// Enum for the direction of a point load
    /// </summary>
    public enum PointLoadDirection
    {
        X,
        Y,
        Z
    }

    /// <summary>
    /// Enum for the selection of a free point load
    /// </summary>
    public enum PointLoadFreeSelect
    {
        Auto,
        Select
    }

    /// <summary>
    /// Enum for the coordinate system of a free point load
    /// </summary>
    public enum PointLoadFreeSystem
    {
        GCS,
        MemberLCS,
        LoadLCS
    }

    /// <summary>
    /// Enum for the extent of a point load on a line
    /// </summary>
    public enum PointLoadLineExtent
    {
        Full,
        Span
    }

    /// <summary>
    /// Enum for the coordinate system of a point load
    /// </summary>
    public enum PointLoadSystem
    {
        GCS,
        LCS
    }

    /// <summary>
    /// Enum for the load case categories
    /// </summary>
    public enum RvtLoadCaseCategory
    {
        /// <summary>
        /// Fixed negative values; None is -1 and the categories lie in a narrow band near -2005211,
        /// so they must be kept exactly as listed.
        /// </summary>
        None = -1,
        Dead = -2005211,
        Snow = -2005214,
        Temperature = -2005217,
        Wind = -2005213,
        Live = -2005212,
        RoofLive = -2005215,
        Seismic = -2005218,
        Accidental = -2005216
    }
}
