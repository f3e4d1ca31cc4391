/*
 * Selects one of a project's three linear result collections by a container name. The name may be
 * either a data-set type string held in the constants or a plain display name.
 */
using System;
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.Converter
{
    public static class ResultsContainerConverter
    {
        public const string ResultClassContainer = "DataSetTortetraTom.EP_SelectedLC.1";
        public const string LoadCaseContainer = "DataSetTortetra.EP_LoadCase.1";
        public const string LoadCombinationContainer = "DataSetTortetraTom.EP_LoadCombi.1";
        /// <summary>
        /// Lists the three container type strings that GetResultCollection recognises besides the
        /// display names.
        /// </summary>
        public static List<string> ResultsContainer = new List<string>
        {
            ResultClassContainer, LoadCaseContainer, LoadCombinationContainer
        };

        public static Dictionary<string, Dictionary<string, MemberResult>> GetResultCollection(string type, Project project)
        {
            var results = new Dictionary<string, Dictionary<string, MemberResult>>();

            // Both spellings are compared ignoring case; a type matching none of the three pairs,
            // null included, returns the new empty dictionary created above.
            if (string.Equals(type, ResultClassContainer, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(type, "Classes", StringComparison.OrdinalIgnoreCase))
            {
                results = project.ResultClassLinearResultsCollection;
            }
            else if (string.Equals(type, LoadCombinationContainer, StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(type, "Combinations", StringComparison.OrdinalIgnoreCase))
            {
                results = project.LoadCombinationLinearResultsCollection;
            }
            else if (string.Equals(type, LoadCaseContainer, StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(type, "Load cases", StringComparison.OrdinalIgnoreCase))
            {
                results = project.LoadCaseLinearResultsCollection;
            }
            return results;
        }

    }
}
