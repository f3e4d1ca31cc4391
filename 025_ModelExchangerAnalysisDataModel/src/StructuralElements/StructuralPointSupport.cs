namespace ModelExchanger.AnalysisDataModel.StructuralElements
{
    /// <summary>A point support; named only in [Resembles(typeof(...))].</summary>
    public class StructuralPointSupport : IAnalysisObject
    {
    }
}
