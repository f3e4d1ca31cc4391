/*
 * Mirrors a structural curve member. It reverses the nodes, negates the Ey eccentricity and
 * adjusts the LCS rotation. Only the rotation step differs between import and export, and the
 * export branch is built to undo the import branch.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Contracts.Modification;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class SenStructuralCurveMemberTransformation : SenStructuralCurveMemberBaseTransformation<SenStructuralCurveMember>
    {
        protected override void TransformForImport(SenStructuralCurveMember instance)
        {
            ApplyTransformation(instance, SenObjectTransformationWorkflow.Import);
        }

        protected override void TransformForExport(SenStructuralCurveMember instance)
        {
            ApplyTransformation(instance, SenObjectTransformationWorkflow.Export);
        }

        private void ApplyTransformation(SenStructuralCurveMember instance, SenObjectTransformationWorkflow workflow)
        {
            ReverseNodes(instance);
            InvertEccentricityEy(instance);
            AdjustLCSRotation(instance, workflow);
        }

        /// <summary>
        /// Negating Ey mirrors the eccentricity to the other side. Doing it twice restores the
        /// original value.
        /// </summary>
        private void InvertEccentricityEy(SenStructuralCurveMember member)
        {
            member.EccentricityEy *= -1;
        }

        /// <summary>
        /// Minus types are only negated, which is the same in both directions. Plus types on import
        /// are negated and then shifted by π. For example, 0.5 rad becomes -0.5 + 3.1416 = 2.6416.
        /// Export first subtracts π and then negates, so 2.6416 → -0.5 → 0.5. Any other LCS type
        /// keeps its rotation.
        /// </summary>
        private void AdjustLCSRotation(SenStructuralCurveMember member, SenObjectTransformationWorkflow workflow)
        {
            if (member.LCSType == CurveLCSType.CustomMinus
                || member.LCSType == CurveLCSType.AxisRotatedMinus)
            {
                member.LCSRotation *= -1;
                return;
            }

            if (member.LCSType == CurveLCSType.CustomPlus
                || member.LCSType == CurveLCSType.AxisRotatedPlus)
            {
                switch (workflow)
                {
                    case SenObjectTransformationWorkflow.Import:
                        member.LCSRotation *= -1;
                        member.LCSRotation += Angle.FromDegrees(180).Radians;
                        break;

                    case SenObjectTransformationWorkflow.Export:
                        // The steps run in the opposite order to import, which makes export the
                        // exact inverse. Negating before subtracting would not give the original
                        // value back.
                        member.LCSRotation -= Angle.FromDegrees(180).Radians;
                        member.LCSRotation *= -1;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(workflow), workflow, null);
                }
            }
        }
    }
}
