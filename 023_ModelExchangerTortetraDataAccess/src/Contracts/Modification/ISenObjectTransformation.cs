using System;

namespace ModelExchanger.Tortetra.DataAccess.Contracts.Modification
{
    /// <summary>
    /// Transforms one object type for import or export.
    /// </summary>
    public interface ISenObjectTransformation
    {
        /// <summary>
        /// gets the type this transformation handles
        /// </summary>
        Type TargetType { get; }

        void Transform(object instance, SenObjectTransformationWorkflow workflow);
    }
}
