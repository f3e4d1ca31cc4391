using Ralnelix.Structural.Analysis.ModelData.Enums;
namespace Ralnelix.Structural.Analysis.ModelData
{
	/// <summary>
	/// Gets/Sets ArbitraryProfile
	// <see cref="Ralnelix.Structural.Analysis.ModelData.Member.ArbitraryMember"/>
	/// </summary>
	public class ArbitraryProfile
	{
		/// <summary>
		/// Gets/sets typeofCrossSection TypeOfCss to  ArbitraryProfile. 
		/// For more information <see cref="TypeOfCss"/>
		/// </summary>
		public TypeOfCss TypeOfCrossSection { get; set; }
		/// <summary>
		/// Gets/Sets CrossSection1
		/// </summary>
		public int CrossSection1 { get; set; }
		/// <summary>
		/// Gets/Sets CrossSection2
		/// </summary>
		public int CrossSection2 { get; set; }
		/// <summary>
		/// Get/sets Arbitrary Profile Alignment as
		/// <see cref="Ralnelix.Structural.Analysis.ModelData.Enums.ArbitraryProfileAlignment"/>
		/// </summary>
		public ArbitraryProfileAlignment ArbitraryProfAlignment { get; set; }
	}
}
