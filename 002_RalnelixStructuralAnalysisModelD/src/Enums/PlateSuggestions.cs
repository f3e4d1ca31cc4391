namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    /// <summary>
    /// Defines Analysis model for Plate
    /// </summary>
    public enum PlateAnalysisModel
    {
        /// <summary>
        /// None is 0 and Unknown is 2, so a default field reads None and not Unknown.
        /// </summary>
        None , 
        Standard,
        Unknown,
        Metal_Deck,
        Composite_Deck
    }

    /// <summary>
    /// Defines the local coordinate system type of a panel
    /// </summary>
    public enum PanelLCSType
    {
        /// <summary>
        /// Standard is 0, so an unset panel uses it.
        /// </summary>
        Standard,
        PerpendicularToVector,
        CongruentWithLine,
        SmallestAngleWithVector,
        TiltOfVectorDefinedByPoint,
        TiltVectorNormalToLine
    }

    /// <summary>
    /// Defines the type of a panel
    /// </summary>
    public enum PanelType
    {
        /// <summary>
        /// PanelNodes is 0, the default type.
        /// </summary>
        PanelNodes,
        PanelEdges,
        PanelEdgesAndBeams
    }
}
