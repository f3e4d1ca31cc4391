using System.Drawing;

namespace CSInfrastructure.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// The colour as 0xAARRGGBB.
        /// </summary>
        public static uint ToUint(this Color color) => unchecked((uint)color.ToArgb());
    }
}
