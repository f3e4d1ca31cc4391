/*
 * Roles a member can take, numbered 0 to 17, with Unknown at -1.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum MemberRole:int
	{
		Unknown = -1,
		General,
		Beam,
		Column,
		GableColumn,
		SecondaryColumn,
		Rafter,
		Purlin,
		RoofBracing,
		WallBracing,
		Girt,
		TrussChord,
		TrussDiagonal,
		PlateRib,
		BeamSlab,
		Brace,
		Footing,
		NonStructural,
		SlabRibShell,

		// Names of the CAD link's core (005).
		Girder = Beam,
		Undefined = Unknown,
		/// <summary>
		/// StructuralPrimary and StructuralSecondary add the new values 18 and 19 after
		/// SlabRibShell.
		/// </summary>
		StructuralPrimary = SlabRibShell + 1,
		StructuralSecondary
	}
}
