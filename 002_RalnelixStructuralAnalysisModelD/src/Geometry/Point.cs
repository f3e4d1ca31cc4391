/*
 * A mutable value type holding three double coordinates; as a struct, each assignment or array
 * element holds its own copy.
 */
namespace Ralnelix.Structural.Analysis.ModelData.Geometry
{
	/// <summary>
	/// Summary description for Point.
	/// </summary>
	public struct Point
	{
		private double x, y, z;

		public double X
		{
			get { return x; }
			set { x = value; }
		}
		public double Y
		{
			get { return y; }
			set { y = value; }
		}
		public double Z
		{
			get { return z; }
			set { z = value; }
		}
	}
}
