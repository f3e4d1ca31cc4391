namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes
{
    /// <summary>
    /// class containing the cross sectional properties
    /// </summary>
    public sealed class SenCrossSectionalProperties
    {
        /// <summary>
        /// gets or sets the A property in [m2]
        /// </summary>
        public double? A { get; set; }

        /// <summary>
        /// gets or sets the 'Iy' property in [m4]
        /// </summary>
        public double? Iy { get; set; }

        /// <summary>
        /// gets or sets the 'Iz' property in [m4]
        /// </summary>
        public double? Iz { get; set; }

        /// <summary>
        /// gets or sets the 'It' property in [m4]
        /// </summary>
        public double? It { get; set; }

        /// <summary>
        /// gets or sets the 'Iw' property in [m6]
        /// </summary>
        public double? Iw { get; set; }

        /// <summary>
        /// gets or sets the 'Wply' property in [m3]
        /// </summary>
        public double? Wply { get; set; }

        /// <summary>
        /// gets or sets the 'Wplz' property in [m3]
        /// </summary>
        public double? Wplz { get; set; }
    }
}
