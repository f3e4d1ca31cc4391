namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Místa podélné výztuže
    /// </summary>
    public interface IXEP_LongitudinalItemIO
    {
        /// <summary>
        /// Název místa
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Krytí
        /// </summary>
        double Cover { get; set; }

        /// <summary>
        /// 0 - kolmé krytí 1 - a po segmentu 2 - jako ocelová výztuž
        /// </summary>
        int TypeOfCover { get; set; }

        /// <summary>
        /// Prùmìr
        /// </summary>
        double Diameter { get; set; }
    }
}
