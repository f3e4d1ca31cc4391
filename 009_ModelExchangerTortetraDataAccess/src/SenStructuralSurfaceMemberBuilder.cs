using CSInfrastructure.DataBuilders;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    /// <summary>
    /// Builds a sample 2D member: 0.2 m thick on a sample material.
    /// </summary>
    public sealed class SenStructuralSurfaceMemberBuilder : BuilderBase<SenStructuralSurfaceMember, SenStructuralSurfaceMemberBuilder>
    {
        protected override string NamePrefix { get; } = "S";

        protected override SenStructuralSurfaceMember CreateModel()
        {
            return new SenStructuralSurfaceMember
            {
                Id = this.Id,
                Name = this.Name,
                Material = SenMaterialBuilder.Create(),
                Thickness = new MemberThickness<SenStructuralPointConnection>(Length.FromMeters(0.2))
            };
        }
    }
}
