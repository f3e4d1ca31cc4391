/*
 * Load group coefficient kinds for the British template, numbered 0 to 4.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadGroupCoeffForBritishTemplate:int
	{
		Imposed,
		Wind,
		Temperature,
		VerticalCrane,
		HorizontalCrane
	}
}
