/*
 * Specializes the cross-section model for the ToTortetra direction, where the numerical and
 * general flags also count as mapped and the parametric check reads the section's own parameter
 * values.
 */
using System.Linq;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tek.Mapper.Model
{
    public class ToTortetraCrossSectionModel : CrossSectionModel
    {
        public ToTortetraCrossSectionModel()
        {
            ActionType = Structural.DataExchange.Enums.ActionType.ToTortetra;
        }

        public override bool IsMapped { get { return SelectedMapping != null || IsParameterMappingValid || IsNumericalSection || IsGeneralSection; } }

        protected override bool VerifyParameterMapping()
        {
            var parameterMappings = CrossSection.GetParametersToMap();

            // Every required parameter must exist on the section with a parsed value above 0, and
            // an empty requirement list fails.
            var isValidParametricProfile = parameterMappings.Any() && parameterMappings.All(x => CrossSection.Parameters.ContainsKey(x.TortetraParameter) && CrossSection.Parameters[x.TortetraParameter].ParameterValue.ToString().ParseDoubleString() > 0);

            return !IsRolledCatalog && CrossSection.ProfileShape != ProfileShape.Unknown && isValidParametricProfile;
        }

        protected override ProfileShape[] GetProfileShapes()
        {
            return IsRolledCatalog ? GetSteelProfileShapes() : GetConcreteProfileShapes();
        }
    }
}
