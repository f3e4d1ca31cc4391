/*
 * Lookup tables that group model types by IgnoredObject and by IgnoredGroups values, plus a
 * reverse map from type to IgnoredObject and a set of unsupported types. Each starts as an empty
 * collection, and nothing here keeps the two object maps in step.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Models.ModelInfo
{
    public class SenAnalysisDataModelTypes
    {
        public IDictionary<IgnoredObject, ISet<Type>> SafNameToTypes { get; set; } =
            new Dictionary<IgnoredObject, ISet<Type>>();

        public IDictionary<IgnoredGroups, ISet<Type>> SafGroupNameToTypes { get; set; } =
            new Dictionary<IgnoredGroups, ISet<Type>>();

        public IDictionary<Type, IgnoredObject> TypeToSafName { get; set; } = new Dictionary<Type, IgnoredObject>();

        /// <summary>
        ///     List of unsupported types.
        /// </summary>
        public ISet<Type> NotSupported { get; set; } = new HashSet<Type>();
    }
}
