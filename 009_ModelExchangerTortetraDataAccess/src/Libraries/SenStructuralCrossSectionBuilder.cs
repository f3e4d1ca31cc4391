using CSInfrastructure.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries
{
    /// <summary>
    /// Builds a sample manufactured I-section on a sample material.
    /// </summary>
    public sealed class SenStructuralCrossSectionBuilder : BuilderBase<SenStructuralCrossSection, SenStructuralCrossSectionBuilder>
    {
        protected override string NamePrefix { get; } = "CS";

        protected override SenStructuralCrossSection CreateModel()
        {
            return new SenStructuralCrossSection
            {
                Id = this.Id,
                Name = this.Name,
                Profile = "IPE200",
                Material = SenMaterialBuilder.Create(),
                CrossSectionType = CrossSectionType.Manufactured,
                FormCode = FormCode.I
            };
        }
    }
}
