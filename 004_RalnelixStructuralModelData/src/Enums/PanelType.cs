/*
 * A panel defined by nodes, by edges, or by edges together with beams.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum PanelType:int
	{
		PanelNodes,
		PanelEdges,
		PanelEdgesAndBeams
	}
}
