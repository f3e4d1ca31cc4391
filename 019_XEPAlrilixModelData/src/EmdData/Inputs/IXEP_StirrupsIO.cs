namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Smyková výztuž
    /// </summary>
    public interface IXEP_StirrupsIO
    {
        /// <summary>
        /// Materiál
        /// </summary>
        string RefMaterial { get; set; }

        /// <summary>
        /// Prùmìr
        /// </summary>
        double Diameter { get; set; }

        /// <summary>
        /// Poèet øezù
        /// </summary>
        int NumOfCuts { get; set; }

        /// <summary>
        /// Úhel
        /// </summary>
        double Angle { get; set; }
    }
}
