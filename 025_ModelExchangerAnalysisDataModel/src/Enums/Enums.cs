// The analysis data model's enumerations. Only the members that the exchange code names are
// listed; enumerations whose members it never names stay empty (their values pass through as
// numbers).
namespace ModelExchanger.AnalysisDataModel.Enums
{
    /// <summary>Kinds of constraint of a support or connection.</summary>
    public enum ConstraintType { Free, Fixed, Elastic, RigidDisplacement, TranslationX, TranslationZ, Rotation, Pretensioning, Spring, TorsionalMoment, TurningMoment }

    /// <summary>Force direction. X, Y, Z are 0, 1, 2: the load transformations read the value as an axis index.</summary>
    public enum ActionDirection { X, Y, Z }

    /// <summary>Moment direction about an axis. X, Y, Z are 0, 1, 2 as for <see cref="ActionDirection"/>.</summary>
    public enum MomentDirection { X, Y, Z }

    /// <summary>Coordinate system a value is given in.</summary>
    public enum CoordinateSystem { Global, Local }

    /// <summary>Where a load position along a member is measured from.</summary>
    public enum Origin { MainAxis, SectionEdge }

    /// <summary>Position of a connection on a member.</summary>
    public enum Position { Start, Mid, End }

    /// <summary>
    /// Local coordinate convention of the program a model came from. CsysMain is the one the code
    /// names; CsysPrincipal (cross-section principal axes) is the other convention that the
    /// orientation transformation tells apart.
    /// </summary>
    public enum LocalCoordinateSystem { CsysMain, CsysPrincipal }

    /// <summary>Shape family of a cross-section.</summary>
    public enum FormCode
    {
        None, I, AsymmetricI, Rectangle, Round, Tube, BoxUniformFlange, BoxUniformFlangeWebRetained, BoxVariableFlange,
        Channel, TSection, TToEn10365, Omega, Castellated, RoundWithDoubleAngles, USection, Cee, Zee,
        AngleEqualSided, AngleUnequalSidedNotFlipped, AngleUnequalSidedNotFlippedReversed,
        AngleUnequalsidedFlipped, AngleUnequalsidedFlippedReversed, LSectionSingle
    }

    /// <summary>How a cross-section is defined.</summary>
    public enum CrossSectionType { Manufactured, Parametric, Compound, General }

    /// <summary>Library profile of a compound cross-section.</summary>
    public enum ProfileLibraryId { NethercotGuardBeam }

    /// <summary>Position of a rib relative to its slab.</summary>
    public enum RibShape { Center, Left, Right, TopSurface, BottomSurface, Edge, EdgeBorder, LeftRight }

    public enum RibWidth { EffectiveWidth, WidthYes }

    public enum RibAlignment { Center, Edge }

    public enum CurveLCSType { CustomPlus, CustomMinus, AxisRotatedPlus, AxisRotatedMinus }

    public enum CurveGeometricalShape { Segment }

    public enum Member1DType { RIBMemberC }

    public enum CurveBehaviour { Standard }

    public enum TypeOfConnection { Semi_Rigid }

    public enum Validity { ExtendedAlongCurve }

    public enum CurveForceAction { Axial, Flexural }

    public enum TypeSelectionSurfaceActionDistribution { ByMembers, eSelectionByType }

    public enum LoadTransferMethodSurfaceActionDistribution { eGenerMethodTributaryArea }

    public enum Member2DLCSType { ByMembers }

    public enum CoordinateDefinition { }
    public enum Location { }
    public enum ActionLoadType { }
    public enum ActionType { }
    public enum ExtentOfForceOnBeam { }
    public enum TemperatureVariation { }
    public enum CurveDistribution { }
    public enum CurveAlignment { }
    public enum Member2DAlignment { }
    public enum Member2DType { }
    public enum Member2DBehaviour { }
    public enum MaterialType { }
    public enum IgnoredObject { }
    public enum IgnoredGroups { }
    public enum SystemOfUnits { }
    public enum GlobalCoordinateSystem { }
    public enum NationalCode { }
    public enum Relation { }
    public enum Load { }
    public enum Duration { }
    public enum LoadGroupType { }
    public enum LoadCaseType { }
    public enum LoadCaseCombinationType { }
    public enum LoadCaseCombinationStandard { }
    public enum LoadCaseCombinationCategory { }
    public enum HingesPosition { }
}

namespace ModelExchanger.AnalysisDataModel.Enums.Results
{
    public enum LoadGroup { }
}
