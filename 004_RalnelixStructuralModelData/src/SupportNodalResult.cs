/*
 * Per-support results keyed by load case name. GetNodalResult is get-or-create: an unknown name
 * adds a new NodalResult for it, so each lookup can grow the dictionary. Keys are case-sensitive,
 * and a null name throws.
 */
using System.Collections.Generic;

namespace Ralnelix.Structural.ModelData
{
    public class SupportNodalResult
    {
        public int SupportId { get; set; }

        public string SupportName { get; set; } = string.Empty;

        public Dictionary<string, NodalResult> ResultsCollection { get; set; } = new Dictionary<string, NodalResult>();

        public SupportNodalResult()
        {
        }

        public NodalResult GetNodalResult(string loadCaseName)
        {
            if (!ResultsCollection.ContainsKey(loadCaseName))
            {
                ResultsCollection.Add(loadCaseName, new NodalResult(loadCaseName));
            }

            return ResultsCollection[loadCaseName];
        }
    }
}
