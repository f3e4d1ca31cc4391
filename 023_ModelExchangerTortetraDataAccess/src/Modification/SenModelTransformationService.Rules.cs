namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification
{
    using System.Linq;
    using AnalysisDataModel.Enums;
    using Contracts.Modification;
    using Implementations;

    /// <summary>
    /// The rules of the transformation service: the object transformations it drives and the two
    /// groups of original local coordinate conventions that its shape rules test.
    /// </summary>
    public sealed partial class SenModelTransformationService
    {
        /// <summary>
        /// Registers one transformation for each object type that a member swap touches (the
        /// members themselves, their loads and their connections), keyed by the type it handles.
        /// </summary>
        public SenModelTransformationService()
        {
            var all = new ISenObjectTransformation[]
            {
                new SenStructuralCurveMemberTransformation(),
                new SenStructuralCurveMemberRibTransformation(),
                new SenStructuralCurveActionOnBeamTransformation(),
                new SenStructuralCurveActionOnRibTransformation(),
                new SenStructuralCurveActionMomentOnBeamTransformation(),
                new SenStructuralCurveActionMomentOnRibTransformation(),
                new SenStructuralPointActionOnBeamTransformation(),
                new SenStructuralPointMomentOnBeamTransformation(),
                new SenRelConnectsStructuralMemberTransformation(),
                new SenStructuralCurveConnectionTransformation()
            };
            transformations = all.ToDictionary(transformation => transformation.TargetType);

            // General sections keep their orientation under group one and are swapped under every
            // other convention, the default (no recorded convention, CsysMain) included: so the
            // default is in group two.
            lcsGroupOne = new[] { LocalCoordinateSystem.CsysPrincipal };
            lcsGroupTwo = new[] { LocalCoordinateSystem.CsysMain };
        }

        /// <summary>
        /// A parametric section is given by its shape parameters but has the same shape families
        /// as a manufactured one, so it follows the same rules by form code.
        /// </summary>
        private void ApplyTransformationsForParametricCrossSections(Models.Model.SenStructuralCurveMemberBase beam, DataModelDataAccess.SenModel model, SenObjectTransformationWorkflow workflow)
        {
            ApplyTransformationsForManufacturedCrossSections(beam, model, workflow);
        }
    }
}
