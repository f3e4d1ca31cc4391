/*
 * Builds a two-way lookup between types and the class Guid each one declares through
 * SenClassAttribute. PrepareGuids walks the given types and asks FindSenClassGuid for each one's
 * Guid. It skips any type whose result is Guid.Empty, and records each remaining pair in both
 * TypeForGuid and GuidForType. Null or empty input yields an empty SenGuids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Attributes
{
    public class SenClassGuidPreparator : global::Tortetra.Conversion.Contracts.Attributes.ISenClassGuidPreparator
    {
        public SenGuids PrepareGuids(IEnumerable<Type> data)
        {
            SenGuids guids = new SenGuids();
            if (data == null || !data.Any())
            {
                return guids;
            }

            foreach (var typeForJob in data)
            {
                Guid classGuid = FindSenClassGuid(typeForJob);
                if (classGuid == Guid.Empty)
                {
                    continue;
                }

                guids.TypeForGuid.Add(typeForJob, classGuid);
                guids.GuidForType.Add(classGuid, typeForJob);
            }

            return guids;
        }

        /// <summary>
        /// Returns Guid.Empty for a null type or one without SenClassAttribute, which PrepareGuids
        /// reads as "skip this type".
        /// </summary>
        public static Guid FindSenClassGuid(Type typeForJob)
        {
            Guid guid = Guid.Empty;
            if (typeForJob == null)
            {
                return guid;
            }

            SenClassAttribute attribute = typeForJob.GetCustomAttribute<SenClassAttribute>();
            if (attribute == null)
            {
                return guid;
            }

            // The JSON id wins when it is non-empty; otherwise TortetraClassId is parsed, and
            // Guid.Parse throws if the chosen string is null or not a valid Guid.
            guid = Guid.Parse(!string.IsNullOrEmpty(attribute.TortetraClassIdJson) ? attribute.TortetraClassIdJson : attribute.TortetraClassId);

            return guid;
        }
    }
}
