/*
 * Stirrup count, Single, Double or Trippled, numbered 0 to 2.
 */
using System;

namespace Ralnelix.Structural.ModelData
{
	public enum StirrupType:int
	{
		Single,
		Double,
		Trippled
	}
}
