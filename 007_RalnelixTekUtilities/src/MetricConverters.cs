using System;

namespace Ralnelix.Tek.Utilities
{
    /// <summary>
    /// The CAD host works in millimetres, the exchange file in metres.
    /// </summary>
    public static class MetricConverters
    {
        public static double ToTeklaLength(this double metres) => metres * 1000.0;

        public static double ToTortetraLength(this double millimetres) => millimetres / 1000.0;

        public static double ToAbs(this double value) => Math.Abs(value);
    }
}
