/*
 * Groups the placement settings of a point action on a beam: origin, extent, coordinate
 * definition, repeat count, position and DeltaX.
 */
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelDataAccess.Interfaces
{
    public interface IHasSenPointStructuralActionOnBeam
    {
        Origin Origin { get; set; }
        ExtentOfForceOnBeam Extent { get; set; }
        CoordinateDefinition CoordinateDefinition { get; set; }
        int Repeat { get; set; }
        double Position { get; set; }
        double DeltaX { get; set; }
    }
}
