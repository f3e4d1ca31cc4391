/*
 * Euro template load groups. Unlike the EcEnv list, the numbers skip 9 and 10.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadGroupCoeffForEuroTemplate:int
	{
		CatA,
		CatB,
		CatC,
		CatD,
		CatE,
		CatF,
		CatG,
		CatH,
		Snow,
		/// <summary>
		/// Wind jumps to 11, so Temperature is 12.
		/// </summary>
		Wind = 11,
		Temperature,
		EuroTemplateA = CatA,
		EuroTemplateB = CatB,
		EuroTemplateC = CatC,
		EuroTemplateD = CatD,
		EuroTemplateE = CatE,
		EuroTemplateF = CatF,
		EuroTemplateG = CatG,
		EuroTemplateH = CatH,

		// Names of the CAD link's core (005).
		A = CatA,
		H = CatH,
		SN = Snow,
		W = Wind,
		T = Temperature,
		/// <summary>
		/// EQ follows T and takes 13; the names after it run up to RN at 18.
		/// </summary>
		EQ,
		FI,
		LTR,
		PH,
		PINT,
		RN
	}
}
