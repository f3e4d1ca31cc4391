namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>An object that carries an RGB colour.</summary>
    public interface IHasColor
    {
        uint? Color { get; set; }
    }

    /// <summary>Rib widths (the exchange model declares its own width members).</summary>
    public interface IHasRibWidthGeneral<T>
    {
    }

    /// <summary>Rib width lengths (the exchange model declares its own width members).</summary>
    public interface IHasRibWidthLengthGeneral<T>
    {
    }
}
