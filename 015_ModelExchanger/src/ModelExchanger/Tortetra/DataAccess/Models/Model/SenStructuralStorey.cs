/*
 * Represents a storey that holds a public height level plus a separate private height.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using CSInfrastructure.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;
using DataModelDataAccess.Attributes;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
	[SenClass("071CA49E-0D4A-4ae1-8F6F-C0A97E89D576")]
	public sealed class SenStructuralStorey : SenBaseElement 
	{
		private Length height;

		public Length HeightLevel { get; set; }


		/// <summary>
		/// Sets only the private height; HeightLevel is not changed.
		/// </summary>
		public void SetHeight(Length value) => height = value;


		public Length GetHeight() => height;
	}
}
