/*
 * Holds analysis results per member and per support. A support keeps one NodalResult for each load
 * case name, created on demand.
 */
using System.Collections.Generic;


namespace Ralnelix.Structural.Analysis.ModelData
{
    public class MemberResult
    {
        public string MemberName { get; set; }
        public int MemberId { get; set; }
        public LinearResult ResultsCollection { get; set; }
    }

    public class SupportNodalResult
    {
        string supportName = string.Empty;
        int supportId;
        Dictionary<string, NodalResult> resultsCollection = new Dictionary<string, NodalResult>();

        public string SupportName
        {
            get { return supportName; }
            set { supportName = value; }
        }

        public int SupportId
        {
            get { return supportId; }
            set { supportId = value; }
        }

        public Dictionary<string, NodalResult> ResultsCollection
        {
            get { return resultsCollection; }
            // Replacing the dictionary also changes what GetNodalResult reads and fills.
            set { resultsCollection = value;}
        }

        /// <summary>
        /// Gets the result, or creates it on first use: the first call for a load case stores an
        /// empty NodalResult named after it. Later calls return that same object, so callers fill
        /// it in place.
        /// </summary>
        public NodalResult GetNodalResult(string loadCaseName)
        {
            if(!resultsCollection.ContainsKey(loadCaseName))
                resultsCollection.Add(loadCaseName, new NodalResult(loadCaseName));
            return resultsCollection[loadCaseName];
        }
    }
}
