namespace Ralnelix.Structural.ModelData.Enums
{
	public enum ParameterValueType:int
	{
		/// <summary>
		/// Unknown is 0, so an unset value reads as Unknown.
		/// </summary>
		Unknown,
		MaterialType,
		LongType,
		DoubleType,
		StringType,
		Message,
		Length,
		// Names of the mapper (016).
		Double = DoubleType,
		Integer = LongType,
		// Names of the CAD link (007).
		String = StringType,
		PositiveInt = LongType,

		// Names of the CAD link's core (005).
		ParameterValueTypeObject = MaterialType
	}
}
