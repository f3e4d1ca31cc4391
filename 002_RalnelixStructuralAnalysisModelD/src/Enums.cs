/*
 * Enums used as property types by the model data classes, for reinforcement layers, edges,
 * distribution and soil support. Each enum uses default numbering, so the first member is zero and
 * is the value of any unset property. For example, an unset C1z reads as Flexible.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public enum Location
    {
        None,
        Begin,
        End,
        Both,
        BothSep
    }

    public enum ReinfLayerType
    {
        Basic,
        Additional,
        DetailingSpacing,
        DetailingCorner
    }

    public enum EdgeCornerType
    {
        NoCorners,
        BeginCorner,
        EndCorner,
        BothCorners
    }

    public enum EdgeType
    {
        Lower,
        Upper,
        SideLeft,
        SideRight,
        EdgeY,
        EdgeZ
    }

    public enum DistributionType
    {
        Spacing,
        StartEnd
    }

    public enum SubSoilType
    {
        Undrained,
        Drained
    } //enum SubSoilType

    public enum C1z
    {
        Flexible,
    }//enum C1z

    public enum SurfaceSupportType
    {
        Individual
    } //enum SurfaceSupportType
}//namespace Ralnelix.Structural.Analysis.ModelData
