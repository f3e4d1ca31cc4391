/*
 * Load transfer methods: fixed or hinged link with beams, standard, or tributary area.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadTransferMethod:int
	{
		FixedLinkWithBeams,
		HingedLinkWithBeam,
		Standard,
		TributaryArea
	}
}
