/*
 * Reinforcement kinds One_D, Two_D, Free and PRAD, stored as default int values 0 to 3.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum ReinforcementType
	{
		One_D,
		Two_D,
		Free,
		PRAD
	}
}
