/*
 * Mirrors the end at which a member connection sits, turning Start into End and End into Start,
 * and leaves Mid untouched. Import and export run the same step, so transforming a connection
 * twice restores its original position.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    using System;
    using AnalysisDataModel.Enums;
    using Models.Model;

    /// <summary>
    /// Transformation class for <see cref="SenRelConnectsStructuralMember" />
    /// </summary>
    public sealed class SenRelConnectsStructuralMemberTransformation : SenObjectBaseTransformation<SenRelConnectsStructuralMember>
    {
        /// <inheritdoc />
        protected override void TransformForImport(SenRelConnectsStructuralMember instance)
        {
            this.ApplyTransformation(instance);
        }

        /// <inheritdoc />
        protected override void TransformForExport(SenRelConnectsStructuralMember instance)
        {
            this.ApplyTransformation(instance);
        }

        private void ApplyTransformation(SenRelConnectsStructuralMember instance)
        {
            // Mid needs no change and has to leave here, before the switch, whose default branch
            // would otherwise throw for it.
            if (instance.Position == Position.Mid)
            {
                return;
            }

            switch (instance.Position)
            {
                case Position.Start:
                    instance.Position = Position.End;
                    break;
                case Position.End:
                    instance.Position = Position.Start;
                    break;
                // Any other value, such as an undefined enum number, fails here.
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
