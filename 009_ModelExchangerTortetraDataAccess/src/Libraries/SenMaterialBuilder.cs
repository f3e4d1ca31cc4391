using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries
{
    /// <summary>
    /// Builds a sample material with the values of a common concrete.
    /// </summary>
    public sealed class SenMaterialBuilder : BuilderBase<SenStructuralMaterial, SenMaterialBuilder>
    {
        protected override string NamePrefix { get; } = "MAT";

        protected override SenStructuralMaterial CreateModel()
        {
            return new SenStructuralMaterial
            {
                Id = this.Id,
                Name = this.Name,
                UnitMass = 2500,
                EModulus = 3.3e10,
                GModulus = 1.375e10,
                PoissonCoefficient = 0.2,
                ThermalExpansion = 1e-5
            };
        }
    }
}
