// References of loads to structural elements, named only in typeof(...) (e.g. in [Resembles]).
namespace ModelExchanger.AnalysisDataModel.StructuralReferences.Curves
{
    public class CurveStructuralReferenceOnBeam { }
    public class CurveStructuralReferenceOnRib { }
    public class CurveStructuralReferenceOnEdge { }
    public class CurveStructuralReferenceOnOpeningEdge { }
    public class CurveStructuralReferenceOnSubregionEdge { }
}

namespace ModelExchanger.AnalysisDataModel.StructuralReferences.Points
{
    public class PointStructuralReferenceOnBeam { }
    public class PointStructuralReferenceOnPoint { }
}
