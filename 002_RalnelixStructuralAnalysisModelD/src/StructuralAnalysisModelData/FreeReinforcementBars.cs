using System;
using System.Collections.Generic;
namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData
{
	/// <summary>
	/// Collection of free reinforcement bars.
	/// </summary>
	public class FreeReinforcementBars : Ralnelix.Structural.Analysis.ModelData.ProjectCollectionBase
	{
		/// <summary>
		/// The typed overload only narrows what can be added. Storage, key by Name and skip on a
		/// duplicate name, all come from the base Add.
		/// </summary>
		public void Add(Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase.FreeReinforcementBar bar)
		{
			base.Add(bar);
		}

	}
}

namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	/// <summary>
	/// Summary description for FreeReinforcementBar.
	/// </summary>
	public class FreeReinforcementBar : Ralnelix.Structural.Analysis.ModelData.ProjectObjectBase
	{

		public string Layer { get; set; }

		public int PositionNumber { get; set; }

		public double Diameter { get; set; }

		public bool Detailing { get; set; }

		/// <summary>
		/// Gets/Sets material
		/// </summary>
		public Material Material { get; set; }

		public int Repetition { get; set; }

		public double DirX { get; set; }

		public double DirY { get; set; }

		public double DirZ { get; set; }

		public FreeBarLocation Location { get; set; }

		public FreeBarType Type { get; set; }

		public double Horizontal { get; set; }

		public double Vertical { get; set; }

		public double Mandrel { get; set; }

		/// <summary>
		/// Geometry and Allocations have no default and stay null until a caller assigns them.
		/// </summary>
		public Member2dGeometries TableOfGeometry { get; set; }

		/// <summary>
		/// Each allocation names its target by type, id and name; the id and name are not checked
		/// against the project here.
		/// </summary>
		public List<Allocation> Allocations { get; set; }

	}

	/// <summary>
	/// Summary description for Allocation.
	/// </summary>
	public class Allocation
	{
		/// <summary>
		/// Gets/Sets the data type of members to which the long reinforcement template is 
		/// assigned is
		/// for two dimensional member type is typeof(Member2d) and for one dimesional member type is typeof(Member)
		/// </summary>
		public Type ReferenceType { get; set; }
		/// <summary>
		/// Gets/Sets the id of the Object to which the shear reinforcement template is assigned.
		/// </summary>
		public int Id { get; set; }
		/// <summary>
		/// Gets/Sets the name of the Object to which the shear reinforcement is assigned.
		/// </summary>
		public string Name { get; set; }
	}
}
