using ModelExchanger.Tortetra.DataAccess.Models.Base;
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model 
{
	/// <summary>
	/// A proxy element is a 3D element that effectively doesn't exist in the model, it's just used for 
	/// some specialist purpose e.g. design.
	/// </summary>
	[SenClass("3EE7311A-A178-4039-9C6C-0AD1ACBA64EC")]
    [DependsOn(typeof(SenStructuralPointConnection), typeof(SenStructuralMaterial))]
    public sealed class SenStructuralProxyElement : SenBaseElement, IHasColor, IHasLayer
    {
	    /// <summary>
	    /// Shares its material identifier with SenStructuralSurfaceMember, so both reference
	    /// materials the same way.
	    /// </summary>
	    [SenReference("77705284-EEB9-11D4-B450-00104BC3B531")]
		public SenStructuralMaterial? Material { get; set; }


		[SenProperty("35E4A750-E358-11D4-AE4C-000000000000")]
		public string? Layer { get; set; }

		/// <summary>
		/// No format identifier, so color and geometry are held for internal use only.
		/// </summary>
		public uint? Color { get; set; }

        public SenSolid3D? Geometry { get; set; }

	}
}
