/*
 * Mutable value type holding one X, Y, Z coordinate triple.
 */
namespace Ralnelix.Structural.ModelData.Geometry
{
    public struct Point
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
