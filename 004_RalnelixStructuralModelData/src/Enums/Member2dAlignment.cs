using System;

namespace Ralnelix.Structural.ModelData.Enums
{
	[Flags]
	public enum Member2dAlignment:int
	{
		/// <summary>
		/// Bit flags: combinations such as Top|Bottom equal 6.
		/// </summary>
		None = 0,
		Centre = 1,
		Top = 2,
		Bottom = 4,

		// Names of the CAD link's core (005).
		Middle = Centre,
		BottomLeft = Bottom,
		BottomRight = Top
	}
}
