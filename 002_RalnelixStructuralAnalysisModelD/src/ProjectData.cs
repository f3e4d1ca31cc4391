/*
 * Three project enums: the kind of a curve, a joist family, and TorsionType, whose only member is
 * E, so its default value is E.
 */
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData;


namespace Ralnelix.Structural.Analysis.ModelData
{
    public enum CurveType
    {
        None,
        Arc,
        CylindricalHelix,
        Ellipse,
        HermiteSpline,
        Line,
        NurbSpline
    }

    public enum JoistFamily
    {
        Standard,
        KCS,
        Special,
        Girder
    }

    public enum TorsionType
    {
        E
    }
}
