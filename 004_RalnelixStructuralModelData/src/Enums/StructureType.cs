namespace Ralnelix.Structural.ModelData.Enums
{
	public enum StructureType:int
	{
		/// <summary>
		/// Beam is 0 and GeneralXYZ is 8.
		/// </summary>
		Beam,
		TrussXZ,
		FrameXZ,
		TrussXYZ,
		FrameXYZ,
		GridXY,
		PlateXY,
		WallXY,
		GeneralXYZ,

		// Names of the CAD link's core (005).
		Structure2DXY = GeneralXYZ
	}
}
