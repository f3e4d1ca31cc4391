/*
 * Walks the model's beams and ribs and decides, from the cross-section category, the form code and
 * the model's original local coordinate system, whether to turn a member's LCS by half a turn or
 * to hand the member and its attached loads and connections to per-type transformations.
 * TransformCrossSections is the entry point and routes each member through ProcessObjects to one
 * handler per category. The lcsGroupOne and lcsGroupTwo arrays are state shared by the handlers,
 * which test the original coordinate system against them. The workflow value flows unchanged to
 * every rotation and transformation, so import and export mirror each other.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AnalysisDataModel.Enums;
    using CSInfrastructure.CodeContracts;
    using Contracts.Modification;
    using Models.Connections;
    using Models.Interfaces;
    using Models.Loads;
    using Models.Model;
    using UnitsNet;

    /// <summary>
    /// A service that is aware of the Tortetra model that should be modified before saving or exporting it.
    /// </summary>
    public sealed partial class SenModelTransformationService : ISenModelTransformationService
    {
        /// <summary>
        /// Keyed by exact runtime type; an object whose type has no entry is skipped silently.
        /// </summary>
        private readonly IDictionary<Type, ISenObjectTransformation> transformations;
        private LocalCoordinateSystem[] lcsGroupOne;
        private LocalCoordinateSystem[] lcsGroupTwo;

        /// <inheritdoc />
        public void TransformCrossSections(DataModelDataAccess.SenModel model, SenObjectTransformationWorkflow workflow)
        {
            Guard.IsNotNull(model, nameof(model));
            Guard.IsDefined(workflow, nameof(workflow));

            // Both lists are materialised before any member is modified, and beams are processed
            // before ribs.
            var beams = model.AllObjects.OfType<SenStructuralCurveMember>().ToList();
            var ribs = model.AllObjects.OfType<SenStructuralCurveMemberRib>().ToList();
            ProcessObjects(beams, model, workflow);
            ProcessObjects(ribs, model, workflow);
        }

        private void ProcessObjects(IEnumerable<SenStructuralCurveMemberBase> objects, DataModelDataAccess.SenModel model, SenObjectTransformationWorkflow workflow)
        {
            foreach (var beam in objects)
            {
                // A cross-section type matching none of these branches leaves the member
                // unchanged.
                if (beam.CrossSection.CrossSectionType == CrossSectionType.Manufactured)
                {
                    ApplyTransformationsForManufacturedCrossSections(beam, model, workflow);
                }
                else if (beam.CrossSection.CrossSectionType == CrossSectionType.Parametric)
                {
                    ApplyTransformationsForParametricCrossSections(beam, model, workflow);
                }
                else if (beam.CrossSection.CrossSectionType == CrossSectionType.Compound)
                {
                    ApplyTransformationsForCompoundCrossSections(beam, model, workflow);
                }
                else if (beam.CrossSection.CrossSectionType == CrossSectionType.General)
                {
                    ApplyTransformationForGeneralCrossSections(beam, model, workflow);
                }
            }
        }

        private void ApplyTransformationsForManufacturedCrossSections(SenStructuralCurveMemberBase beam, DataModelDataAccess.SenModel model, SenObjectTransformationWorkflow workflow)
        {
            // When the model records no original coordinate system, the enum's default value is
            // tested against the groups instead.
            var originalLocalCoordinateSystem = model.ModelInformation.OriginalLocalCoordinateSystem ?? default(LocalCoordinateSystem);

            switch (beam.CrossSection.FormCode)
            {
                // Form codes in this group need no change for any coordinate system.
                case FormCode.None:
                case FormCode.AngleEqualSided:
                case FormCode.Tube:
                case FormCode.BoxUniformFlange:
                case FormCode.I:
                case FormCode.Rectangle:
                case FormCode.Round:
                case FormCode.TToEn10365:
                case FormCode.BoxUniformFlangeWebRetained:
                    break;
                case FormCode.Channel:
                case FormCode.TSection:
                case FormCode.AsymmetricI:
                case FormCode.Omega:
                    if (lcsGroupTwo.Contains(originalLocalCoordinateSystem))
                    {
                        SwapNodes(beam, model, workflow);
                    }

                    break;
                case FormCode.BoxVariableFlange:
                    if (lcsGroupTwo.Contains(originalLocalCoordinateSystem))
                    {
                        RotateLCSOnBeam(beam, workflow);
                    }

                    break;
                case FormCode.Castellated:
                case FormCode.RoundWithDoubleAngles:
                case FormCode.USection:
                    // These form codes are rotated whatever the original coordinate system is.
                    RotateLCSOnBeam(beam, workflow);
                    break;
                case FormCode.Cee:
                case FormCode.Zee:
                    if (lcsGroupOne.Contains(originalLocalCoordinateSystem))
                    {
                        SwapNodes(beam, model, workflow);
                    }

                    break;
                // Unequal-sided angles that are not flipped are always rotated, and their nodes
                // are also swapped for group one.
                case FormCode.AngleUnequalSidedNotFlipped:
                case FormCode.AngleUnequalSidedNotFlippedReversed:
                    RotateLCSOnBeam(beam, workflow);
                    if (lcsGroupOne.Contains(originalLocalCoordinateSystem))
                    {
                        SwapNodes(beam, model, workflow);
                    }

                    break;
                // Flipped unequal-sided angles are always rotated too, but swap nodes only for
                // group two, the opposite group to the unflipped case.
                case FormCode.AngleUnequalsidedFlipped:
                case FormCode.AngleUnequalsidedFlippedReversed:
                    RotateLCSOnBeam(beam, workflow);
                    if (lcsGroupTwo.Contains(originalLocalCoordinateSystem))
                    {
                        SwapNodes(beam, model, workflow);
                    }

                    break;
                case FormCode.LSectionSingle:
                    if (lcsGroupOne.Contains(originalLocalCoordinateSystem))
                    {
                        RotateLCSOnBeam(beam, workflow);
                    }

                    break;
                // A form code missing from every case throws, so a new form code has to be added
                // here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void ApplyTransformationsForCompoundCrossSections(SenStructuralCurveMemberBase beam, DataModelDataAccess.SenModel model, SenObjectTransformationWorkflow workflow)
        {
            // Throws if the shape is missing, even though only one shape value leads to a change.
            Guard.IsNotNull(beam.CrossSection.Shape, nameof(beam.CrossSection.Shape));

            var originalLocalCoordinateSystem = model.ModelInformation.OriginalLocalCoordinateSystem ?? default(LocalCoordinateSystem);

            // Nothing happens for group one; for any other system only the NethercotGuardBeam
            // shape swaps nodes.
            if (!lcsGroupOne.Contains(originalLocalCoordinateSystem))
            {
                switch (beam.CrossSection.Shape)
                {
                    case ProfileLibraryId.NethercotGuardBeam:
                        SwapNodes(beam, model, workflow);
                        break;
                }
            }
        }

        private void ApplyTransformationForGeneralCrossSections(SenStructuralCurveMemberBase beam, DataModelDataAccess.SenModel model, SenObjectTransformationWorkflow workflow)
        {
            var originalLocalCoordinateSystem = model.ModelInformation.OriginalLocalCoordinateSystem ?? default(LocalCoordinateSystem);
            // General cross-sections swap nodes for every original system outside group one.
            if (lcsGroupOne.Contains(originalLocalCoordinateSystem))
            {
                return;
            }

            SwapNodes(beam, model, workflow);
        }

        private void RotateLCSOnBeam(SenStructuralCurveMemberBase curve, SenObjectTransformationWorkflow workflow)
        {
            // Only SenStructuralCurveMember carries an LCSRotation here, so ribs pass through
            // unrotated.
            if (curve is SenStructuralCurveMember curveMember)
            {
                switch (workflow)
                {
                    case SenObjectTransformationWorkflow.Import:
                        // Import adds π radians and export subtracts it, so an import followed by
                        // an export restores the value, e.g. 0.5 → 3.6416 → 0.5; the result is not
                        // wrapped into any range.
                        curveMember.LCSRotation = curveMember.LCSRotation + Angle.FromDegrees(180).Radians;
                        break;
                    case SenObjectTransformationWorkflow.Export:
                        curveMember.LCSRotation = curveMember.LCSRotation - Angle.FromDegrees(180).Radians;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(workflow), workflow, null);
                }
            }
        }

        private void SwapNodes(SenStructuralCurveMemberBase curve, DataModelDataAccess.SenModel model, SenObjectTransformationWorkflow workflow)
        {
            // The member is transformed first, then every load and connection that refers to it,
            // all with the same workflow.
            FindAndApplyTransformation(curve, workflow);
            var relatedObjects = FindRelatedObjects(curve.Id, model);
            if (relatedObjects.Any())
            {
                FindAndApplyTransformation(relatedObjects, workflow);
            }
        }

        /// <summary>
        /// Collects the six beam and rib load types by their reference member, plus member
        /// connections and curve connections that point at the member.
        /// </summary>
        private IReadOnlyList<object> FindRelatedObjects(Guid curveId, DataModelDataAccess.SenModel model)
        {
            var relatedObjects = new List<object>();

            relatedObjects.AddRange(model.AllObjects.OfType<SenStructuralCurveActionOnBeam>()
                .Where(x => x.ReferenceMember.Id == curveId).ToList());
            relatedObjects.AddRange(model.AllObjects.OfType<SenStructuralCurveActionOnRib>()
                .Where(x => x.ReferenceMember.Id == curveId).ToList());
            relatedObjects.AddRange(model.AllObjects.OfType<SenStructuralCurveActionMomentOnBeam>()
                .Where(x => x.ReferenceMember.Id == curveId).ToList());
            relatedObjects.AddRange(model.AllObjects.OfType<SenStructuralCurveActionMomentOnRib>()
                .Where(x => x.ReferenceMember.Id == curveId).ToList());
            relatedObjects.AddRange(model.AllObjects.OfType<SenStructuralPointActionOnBeam>()
                .Where(x => x.ReferenceMember.Id == curveId).ToList());
            relatedObjects.AddRange(model.AllObjects.OfType<SenStructuralPointMomentOnBeam>()
                .Where(x => x.ReferenceMember.Id == curveId).ToList());

            // The null-conditional access lets connections without a member pass the filter
            // without throwing.
            relatedObjects.AddRange(model.AllObjects.OfType<SenRelConnectsStructuralMember>()
                .Where(x => x?.Member?.Id == curveId).ToList());
            // A curve connection matches through either its member or its rib member and is added
            // only once even when both match.
            relatedObjects.AddRange(model.AllObjects.OfType<SenStructuralCurveConnection>()
                .Where(x => x?.Member?.Id == curveId || x?.MemberRib?.Id == curveId));
            return relatedObjects;
        }

        private void FindAndApplyTransformation(object instance, SenObjectTransformationWorkflow workflow)
        {
            // Types without a registered transformation are ignored rather than treated as an
            // error.
            if (!transformations.ContainsKey(instance.GetType()))
            {
                return;
            }

            var transformation = transformations[instance.GetType()];

            transformation.Transform(instance, workflow);
        }

        private void FindAndApplyTransformation(IReadOnlyList<object> instances, SenObjectTransformationWorkflow workflow)
        {
            // Cast throws InvalidCastException if an element does not implement ISenObject; each
            // element then binds to the single-object overload.
            foreach (var instance in instances.Cast<ISenObject>())
            {
                this.FindAndApplyTransformation(instance, workflow);
            }
        }
    }
}
