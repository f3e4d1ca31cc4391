/*
 * Bit flags that record what changed. None is 1, not 0, so a zero value matches no member.
 */
using System;

namespace Ralnelix.Structural.ModelData.Enums
{
	[Flags]
	public enum ChangeType:int
	{
		None = 1,
		New = 2,
		CrossSection = 4,
		Dimension = 8,
		Position = 16,
		Rotation = 32,
		Material = 64,
		Hinge = 128,
		Opening = 256,
		Deleted = 512
	}
}
