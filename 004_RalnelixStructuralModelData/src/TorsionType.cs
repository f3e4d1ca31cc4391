namespace Ralnelix.Structural.ModelData
{
	/// <summary>
	/// Torsion type with a single member, E, at zero.
	/// </summary>
	public enum TorsionType:int
	{
		E
	}
}
