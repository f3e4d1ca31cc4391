using System;

namespace Ralnelix.Structural.ModelData.Enums
{
	public enum PointLoadLineExtent:int
	{
		/// <summary>
		/// Full is 0 and Span is 1.
		/// </summary>
		Full,
		Span,

		// Names of the CAD link's core (005).
		Partial = Span
	}
}
