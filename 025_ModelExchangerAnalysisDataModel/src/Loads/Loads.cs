// Analysis data model load types. The exchange model names them only in [Resembles(typeof(...))],
// so they carry no members here.
namespace ModelExchanger.AnalysisDataModel.Loads
{
    public class StructuralPointAction<T> : IAnalysisObject { }
    public class StructuralPointMoment<T> : IAnalysisObject { }
    public class StructuralSurfaceAction : IAnalysisObject { }
    public class StructuralSurfaceActionThermal : IAnalysisObject { }
    public class StructuralCurveActionAbstract<TDirection, TValue> : IAnalysisObject { }
    public class StructuralCurveAction<T> : IAnalysisObject { }
    public class StructuralCurveMoment<T> : IAnalysisObject { }
}
