namespace Ralnelix.Structural.ModelData.Enums
{
	public enum BaseLoadType:int
	{
		/// <summary>
		/// The single member, Force, is 0.
		/// </summary>
		Force,
		Load
	}
}
