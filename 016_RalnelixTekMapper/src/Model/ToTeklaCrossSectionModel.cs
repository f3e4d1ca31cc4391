/*
 * Specializes the cross-section model for the ToTekla direction: a section counts as mapped
 * through either a selected catalog mapping or a parametric profile found under TeklaSectionName
 * that matches the section's shape.
 */
using System.Linq;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tek.Mapper.Model
{
    public class ToTeklaCrossSectionModel : CrossSectionModel
    {
        public ToTeklaCrossSectionModel()
        {
            ActionType = Structural.DataExchange.Enums.ActionType.ToTekla;
        }

        public override bool IsMapped { get { return SelectedMapping != null || IsParameterMappingValid; } }

        public override bool IsRolledCatalog
        {
            get { return CrossSection != null && !CrossSection.IsParameterMapCatalog() && CrossSection.Material.IsSteel(); }
        }

        protected override bool VerifyParameterMapping()
        {
            // Needs ComponentProvider, which is set by Initialize.
            var parameterMapping = ComponentProvider.Resolve<ITeklaCore>().GetParametricProfile(TeklaSectionName);

            var isValidParametricProfile = parameterMapping != null && parameterMapping.ProfileShape != ProfileShape.Unknown && parameterMapping.ProfileShape == CrossSection.ProfileShape && parameterMapping.Parameters.Any();

            // Valid only for non-rolled sections whose shape is offered and whose profile is
            // known, matches that shape and has parameters.
            return !IsRolledCatalog && ProfileShapes.Contains(CrossSection.ProfileShape) && isValidParametricProfile;
        }

        protected override ProfileShape[] GetProfileShapes()
        {
            return IsRolledCatalog ? GetSteelProfileShapes() : GetConcreteProfileShapes();
        }
    }
}
