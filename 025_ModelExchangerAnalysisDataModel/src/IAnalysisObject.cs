namespace ModelExchanger.AnalysisDataModel
{
    /// <summary>
    /// Marker of the analysis data model (ADM) objects; it also anchors the ADM assembly, whose
    /// exported types are searched by name for a corresponding type.
    /// </summary>
    public interface IAnalysisObject
    {
    }
}
