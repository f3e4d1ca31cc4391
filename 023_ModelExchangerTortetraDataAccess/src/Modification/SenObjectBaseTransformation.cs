namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification
{
    using System;
    using AnalysisDataModel.Enums;
    using CSInfrastructure.CodeContracts;
    using Contracts.Modification;
    using Models.Interfaces;

    /// <summary>
    /// Base class implementation for a TORTETRA object transformation.
    /// </summary>
    public abstract class SenObjectBaseTransformation<T> : ISenObjectTransformation
        where T : class, ISenObject
    {
        /// <inheritdoc />
        public Type TargetType => typeof(T);

        /// <inheritdoc />
        public void Transform(object instance, SenObjectTransformationWorkflow workflow)
        {
            // Checks the runtime type before the casts below, so a transformation registered under
            // the wrong type fails here with a clear guard.
            Guard.IsNotNull(instance, nameof(instance));
            Guard.IsOfType<T>(instance, nameof(instance));
            Guard.IsDefined(workflow, nameof(workflow));

            switch (workflow)
            {
                case SenObjectTransformationWorkflow.Import:
                    this.TransformForImport((T)instance);
                    break;
                case SenObjectTransformationWorkflow.Export:
                    this.TransformForExport((T)instance);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(workflow), workflow, null);
            }
        }

        /// <summary>
        /// Method to handle transform for Import of the <see cref="ISenObject"/> data
        /// </summary>
        /// <param name="instance">Instance to intercept.</param>
        protected abstract void TransformForImport(T instance);

        /// <summary>
        /// Method to handle transform for Export of the ISenObject data
        /// </summary>
        /// <param name="instance">Instance to intercept.</param>
        protected abstract void TransformForExport(T instance);

        /// <summary>
        /// Swap the origin
        /// </summary>
        /// <param name="currentOrigin">Current origin</param>
        /// <returns>The <see cref="Origin"/> object</returns>
        protected Origin SwapOrigin(Origin currentOrigin)
        {
            // Exchanges the two origin kinds; applying it twice returns the original value. Any
            // third value throws.
            switch (currentOrigin)
            {
                case Origin.MainAxis:
                    return Origin.SectionEdge;
                case Origin.SectionEdge:
                    return Origin.MainAxis;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
