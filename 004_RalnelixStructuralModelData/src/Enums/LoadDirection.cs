namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadDirection:int
	{
		/// <summary>
		/// The order alternates negative then positive for each axis, Z first: NegativeZ is 0 and
		/// PositiveX is 5.
		/// </summary>
		NegativeZ,
		PositiveZ,
		NegativeY,
		PositiveY,
		NegativeX,
		PositiveX
	}
}
