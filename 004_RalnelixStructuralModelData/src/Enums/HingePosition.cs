namespace Ralnelix.Structural.ModelData.Enums
{
	public enum HingePosition:int
	{
		/// <summary>
		/// Begin is 0, End is 1 and Both is 2.
		/// </summary>
		Begin,
		End,
		Both,

		// Names of the CAD link's core (005).
		Start = Begin,
		BeginEnd = Both
	}
}
