/*
 * Bit flags for where a system line is placed. Corner values are sums, for example TopLeft 10 =
 * Top 2 + Left 8.
 */
using System;

namespace Ralnelix.Structural.ModelData.Enums
{
	[Flags]
	public enum MemberSystemLineAlignment:int
	{
		None = 0,
		Centre = 1,
		Top = 2,
		Bottom = 4,
		Left = 8,
		TopLeft = 10,
		BottomLeft = 12,
		Right = 16,
		TopRight = 18,
		BottomRight = 20,
		Center = Centre,

		// Names of the CAD link's core (005).
		UpperMiddle = Top
	}
}
