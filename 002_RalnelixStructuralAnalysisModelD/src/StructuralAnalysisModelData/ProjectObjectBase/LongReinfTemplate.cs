using System;
namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	/// <summary>
	/// Summary description for LongReinfTemplate.
	/// </summary>
	public class LongReinfTemplate : Ralnelix.Structural.Analysis.ModelData.ProjectObjectBase
	{
		/// <summary>
		/// Gets/Sets the Unique Id of the Long Reinforcement template.
		/// 
		/// </summary>
		public string UniqueId { get; set; }

		/// <summary>
		/// Gets/Sets the description
		/// 
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets/Sets the stirrup name
		/// 
		/// </summary>
		public string StirrupName { get; set; }

		/// <summary>
		/// Gets/Sets the number of Layers
		/// 
		/// </summary>
		public int NoOfLayers { get; set; }

		/// <summary>
		/// Gets/Sets Diameter
		/// 
		/// </summary>
		public double Diameter { get; set; }

		/// <summary>
		/// Gets/Sets Area
		/// 
		/// </summary>
		public double Area { get; set; }

		/// <summary>
		/// Gets/Sets Beam Type
		/// 
		/// </summary>
		public BeamType BeamType { get; set; }

	}
}
