using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using System;
using DataModelDataAccess.Attributes;
using CSInfrastructure.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
	/// <summary>
	/// When an element from the analytical model have been connected throughout an KER file then this object is the tied
	/// transferable object, this can refer to Structural surface load, a structural line load or different database
	/// if desired from engineer.
	/// </summary>
	[SenClass("1F4C3BA2-9235-4C0B-A940-4C72C9B59C30")]
	[DependsOn(typeof(SenStructuralSurfaceMember), typeof(SenStructuralSurfaceMemberRegion))]
	public class SenStructuralSurfaceConnection : SenBaseElement
	{
		/// <summary>
		/// Member2D is required and initialised with default!, so it is null until set even though
		/// the type says otherwise.
		/// </summary>
		[SenGeomReference]
		public  SenStructuralSurfaceMember Member2D { get; set; } = default!;


		/// <summary>
		/// The region reference is optional, unlike Member2D.
		/// </summary>
		[SenGeomReferenceOptional]
		public  SenStructuralSurfaceMemberRegion? Member2DRegion { get; set; }

		#region Relations

		/// <summary>
		/// The strip/foundation has a connection to a 2D structural member and may have a connection to a 2D structural member region.
		/// </summary>
		[SenReference("7C7589C8-C90C-11d4-A46A-00C06C542707")]
		public SenSubsoil Subsoil { get; set; } = default!;
		#endregion

        /// <summary>
        /// Null means this connection has no parent.
        /// </summary>
        public Guid? ParentId { get; set; }
	}
}
