namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Stiránek výztuže
    /// </summary>
    public interface IXEP_BarIO
    {
        /// <summary>
        /// Souøadnice Y, zadána v lokálním souøadném systému (jde o pravolevé systémy)
        /// </summary>
        double X { get; set; }

        /// <summary>
        /// Souøadnice Z, zadána v lokálním souøadném systému (jde o pravolevé systémy)
        /// </summary>
        double Y { get; set; }

        /// <summary>
        /// Prùmìr výztuže v prvku
        /// </summary>
        double D { get; set; }

        /// <summary>
        /// Nový ekvivalentní prùøez plochy skuteèné výztuže
        /// </summary>
        double Area { get; set; }

        /// <summary>
        ///  Výztuž pøímo v prvku: 1 pro výztuž podélnou municí skuteèné prùmìry 0 pro výztuž v kuse 2 pro výztuž v kuse municí redukované prùmìry (údaj je pro výpis prutu)
        /// </summary>
        int IsDetailing { get; set; }

        /// <summary>
        /// U modelù s konstrukèními stavy: 1 pokud je aktivní v aktuálním konstruèním stavu 0 pokud nie je aktivní v aktuálním konstruèním stavu
        /// </summary>
        int IsActive { get; set; }

        /// <summary>
        /// Materiál
        /// </summary>
        string RefMaterial { get; set; }
    }
}
