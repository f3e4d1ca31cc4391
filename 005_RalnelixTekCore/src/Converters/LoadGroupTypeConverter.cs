/*
 * Converts between Tekla load-group types and Euro-template coefficient codes through one table
 * keyed by the Tekla type's int value. The forward direction reads the table by key and uses -1
 * when a type is absent. The backward direction searches it by value for variable groups and uses
 * fixed results for other group kinds. Because several Tekla types share a code, a round trip
 * through both directions need not return the starting type.
 */
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using TeklaLoadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType;

namespace Ralnelix.Tek.Core.Converters
{
    public static class LoadGroupTypeConverter
    {
        /// <summary>
        /// Shared codes: PH is used by Imposed, Crane and Vehicle, PINT by Live and Braking, LTR by
        /// Traffic and Centrifugal, and A by Accident, Ice and Construction.
        /// </summary>
        private static readonly Dictionary<int, LoadGroupCoeffForEuroTemplate> EuroTemplateTable
            =
            new Dictionary<int, LoadGroupCoeffForEuroTemplate>
            {
                {(int) TeklaLoadGroupType.Imposed, LoadGroupCoeffForEuroTemplate.PH},
                {(int) TeklaLoadGroupType.Live, LoadGroupCoeffForEuroTemplate.PINT},
                {(int) TeklaLoadGroupType.Traffic, LoadGroupCoeffForEuroTemplate.LTR},
                {(int) TeklaLoadGroupType.Wind, LoadGroupCoeffForEuroTemplate.W},
                {(int) TeklaLoadGroupType.Snow, LoadGroupCoeffForEuroTemplate.SN},
                {(int) TeklaLoadGroupType.Rain, LoadGroupCoeffForEuroTemplate.RN},
                {(int) TeklaLoadGroupType.Impact, LoadGroupCoeffForEuroTemplate.EQ},
                {(int) TeklaLoadGroupType.Temperature, LoadGroupCoeffForEuroTemplate.T},
                {(int) TeklaLoadGroupType.Accident, LoadGroupCoeffForEuroTemplate.A},
                {(int) TeklaLoadGroupType.Miscellaneous, LoadGroupCoeffForEuroTemplate.H},
                {(int) TeklaLoadGroupType.Fire, LoadGroupCoeffForEuroTemplate.FI},
                {(int) TeklaLoadGroupType.Crane, LoadGroupCoeffForEuroTemplate.PH},
                {(int) TeklaLoadGroupType.Ice, LoadGroupCoeffForEuroTemplate.A},
                {(int) TeklaLoadGroupType.Construction, LoadGroupCoeffForEuroTemplate.A},
                {(int) TeklaLoadGroupType.Vehicle, LoadGroupCoeffForEuroTemplate.PH},
                {(int) TeklaLoadGroupType.Braking, LoadGroupCoeffForEuroTemplate.PINT},
                {(int) TeklaLoadGroupType.Centrifugal, LoadGroupCoeffForEuroTemplate.LTR}
            };

        /// <summary>
        /// Returns the template code as an int, or -1 for a type with no entry.
        /// </summary>
        public static int GetLoadGroupCoeff(this TeklaLoadGroupType teklaGroupType)
        {
            return teklaGroupType.GetLoadGroupCoeffForEuroTemplate();
        }

        public static bool IsPermanentLoad(this TeklaLoadGroupType teklaGroupType)
        {
            // A type counts as permanent when it has no table entry, so Permanent, Maintenance,
            // Earthquake and Other all return true.
            return teklaGroupType.GetLoadGroupCoeffForEuroTemplate() == -1;
        }

        public static TeklaLoadGroupType GetLoadGroupType(this LoadGroup loadGroup)
        {
            return loadGroup.GetLoadGroupTypeFromEuroTemplate();
        }

        private static int GetLoadGroupCoeffForEuroTemplate(this TeklaLoadGroupType teklaGroupType)
        {
            // Missing keys give the -1 sentinel instead of the exception the indexer would throw.
            if (!EuroTemplateTable.ContainsKey((int) teklaGroupType))
            {
                return -1;
            }
            return (int) EuroTemplateTable[(int) teklaGroupType];
        }

        private static TeklaLoadGroupType GetLoadGroupTypeFromEuroTemplate(this LoadGroup loadGroup)
        {
            // For variable groups, LoadType is matched as an int against the template codes stored
            // as values.
            if (loadGroup.LoadGroupType == LoadGroupType.Variable)
            {
                var check =
                    EuroTemplateTable.Any(x => (int) x.Value == loadGroup.LoadType);

                // A load type matching no code becomes Other.
                if (!check)
                {
                    return TeklaLoadGroupType.Other;
                }

                // With a shared code, the result is whichever key First reaches while enumerating
                // the table, e.g. a PH code yields one of Imposed, Crane or Vehicle.
                return
                    (TeklaLoadGroupType) EuroTemplateTable.First(x => (int) x.Value == loadGroup.LoadType)
                        .Key;
            }

            if (loadGroup.LoadGroupType == LoadGroupType.Permanent)
            {
                return TeklaLoadGroupType.Permanent;
            }

            if (loadGroup.LoadGroupType == LoadGroupType.Maintenance)
            {
                return TeklaLoadGroupType.Maintenance;
            }

            if (loadGroup.LoadGroupType == LoadGroupType.Seismic)
            {
                return TeklaLoadGroupType.Earthquake;
            }

            // Any group kind not handled above falls back to Permanent.
            return TeklaLoadGroupType.Permanent;
        }
    }
}
