using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    /// <summary>
    /// Builds a sample subsoil.
    /// </summary>
    public sealed class SenSubsoilBuilder : BuilderBase<SenSubsoil, SenSubsoilBuilder>
    {
        protected override string NamePrefix { get; } = "Subsoil";

        protected override SenSubsoil CreateModel()
        {
            return new SenSubsoil
            {
                Id = this.Id,
                Name = this.Name,
                Description = "Sample subsoil",
                C1X = 50e6,
                C1Y = 50e6,
                C1Z = "Flexible",
                Stiffness = 80e6,
                C2X = 15e6,
                C2Y = 15e6
            };
        }
    }
}
