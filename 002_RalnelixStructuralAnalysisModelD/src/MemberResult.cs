/*
 * Collects the linear results and reactions of one member in two dictionaries keyed by load case
 * name. GetLinearResult and GetLinearReaction add an entry on first request, so callers fill
 * results by fetching an entry and writing to it. The max and min properties search only the
 * results collection for the entry holding the extreme Fz value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class MemberLinearResult
    {
        private string memberName = string.Empty;
        private int memberId;
        private Dictionary<string, LinearResult> resultsCollection = new Dictionary<string, LinearResult>();
        private Dictionary<string, LinearResult> reactionsCollection = new Dictionary<string, LinearResult>();

        /// <summary>
        /// Tolerance used to match the extreme Fz value back to the entry it came from.
        /// </summary>
        private const double eps = 1e-6;
        #region Public Properties
        public string MemberName
        {
            get { return memberName; }
            set { memberName = value; }
        }

        public int MemberId
        {
            get { return memberId; }
            set { memberId = value; }
        }

        public Dictionary<string, LinearResult> ResultsCollection
        {
            get { return resultsCollection; }
            set { resultsCollection = value; }
        }

        public Dictionary<string, LinearResult> ReactionsCollection
        {
            get { return reactionsCollection; }
            set { reactionsCollection = value; }
        }

        /// <summary>
        /// Skips entries whose Fz is empty and takes the largest Fz over the rest. It then returns
        /// the first entry, in dictionary order, whose own Fz maximum is within eps of it. Example:
        /// A has Fz {1, 4} and B has {4.0000005, 2}; the max is 4.0000005, and A is returned
        /// because 4 lies within 1e-6 of it. Returns null if no entry has Fz values.
        /// </summary>
        public LinearResult MaxOfFzInResultsCollection
        {
            get
            {
                LinearResult result = null;
                var query = from q in resultsCollection.Values
                            where q.Fz.Count > 0
                            select q;

                if (query.Count() > 0)
                {
                    double max = query.Max(q => q.Fz.Max());
                    result = query.FirstOrDefault(lr => Math.Abs(lr.Fz.Max() - max) < eps);

                }

                return result;
            }
        }

        /// <summary>
        /// Mirror of the max search: finds the smallest Fz over the non-empty entries and returns
        /// the first entry whose own minimum is within eps of it, or null if none has values.
        /// </summary>
        public LinearResult MinOfFzInResultsCollection
        {
            get
            {
                LinearResult result = null;
                var query = from q in resultsCollection.Values
                            where q.Fz.Count > 0
                            select q;

                if (query.Count() > 0)
                {
                    double min = query.Min(q => q.Fz.Min());
                    result = query.FirstOrDefault(lr => Math.Abs(lr.Fz.Min() - min) < eps);

                }

                return result;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// An unknown case name adds a new LinearResult for it, and later calls return that same
        /// object. A null name makes the Dictionary throw ArgumentNullException.
        /// </summary>
        public LinearResult GetLinearResult(string loadCaseName)
        {
            if (!resultsCollection.ContainsKey(loadCaseName))
                resultsCollection.Add(loadCaseName, new LinearResult(loadCaseName));

            return resultsCollection[loadCaseName];
        }

        /// <summary>
        /// Same lazy creation, but in the reactions dictionary, which is separate from the results,
        /// so one case name can have an entry in both.
        /// </summary>
        public LinearResult GetLinearReaction(string loadCaseName)
        {
            if (!reactionsCollection.ContainsKey(loadCaseName))
                reactionsCollection.Add(loadCaseName, new LinearResult(loadCaseName));

            return reactionsCollection[loadCaseName];
        }
        #endregion
    }
}
