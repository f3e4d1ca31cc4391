/*
 * Collects the linear results and reactions of one member per load case, keyed by load case name.
 * GetLinearResult and GetLinearReaction create an empty LinearResult the first time a name is
 * asked for, so a lookup never fails. The Fz properties scan the stored results to find the one
 * holding the extreme Fz value.
 */
using System;
using System.Collections.Generic; 
using System.Linq;

namespace Ralnelix.Structural.ModelData
{
    public class MemberLinearResult
    {
        public Int32 MemberId { get; set; }

        public String MemberName { get; set; } = string.Empty;
        public Dictionary<String, LinearResult> ResultsCollection { get; set; } = new Dictionary<String, LinearResult>();
        public Dictionary<String, LinearResult> ReactionsCollection { get; set; } = new Dictionary<String, LinearResult>();
        /// <summary>
        /// Tolerance used to match the recomputed extreme back to the result it came from.
        /// </summary>
        private const double eps = 0.000001;

        /// <summary>
        /// Skips results with no Fz values, takes the largest Fz of the rest, then returns the
        /// first result enumerated whose own maximum is within eps of it; null when none has Fz.
        /// With A = {1,5} and B = {5,2}, both match 5.
        /// </summary>
        public LinearResult MaxOfFzInResultsCollection
        {
            get
            {
                LinearResult maxFzLinearResult = null;
                IEnumerable<LinearResult> allLinearResult = ResultsCollection.Values.Where(lr => lr.Fz.Count > 0);

                if (allLinearResult.Count() > 0)
                {
                    double maxFzValue = allLinearResult.Max(lr => lr.Fz.Max());
                    maxFzLinearResult = allLinearResult.FirstOrDefault(lr => Math.Abs(lr.Fz.Max() - maxFzValue) < eps);
                }

                return maxFzLinearResult;
            }
        }
        /// <summary>
        /// Mirror of the maximum: the first result whose own minimum lies within eps of the overall
        /// minimum, or null.
        /// </summary>
        public LinearResult MinOfFzInResultsCollection
        {
            get
            {
                LinearResult minFzLinearResult = null;
                IEnumerable<LinearResult> allLinearResult = ResultsCollection.Values.Where(lr => lr.Fz.Count > 0);

                if (allLinearResult.Count() > 0)
                {
                    double minFzValue = allLinearResult.Min(lr => lr.Fz.Min());
                    minFzLinearResult = allLinearResult.FirstOrDefault(lr => Math.Abs(lr.Fz.Min() - minFzValue) < eps);
                }

                return minFzLinearResult;
            }
        }
        /// <summary>
        /// An unknown case name adds a new empty entry, so even a read grows the collection; a null
        /// name throws from the dictionary.
        /// </summary>
        public LinearResult GetLinearResult(String loadCaseName)
        {
            if (!this.ResultsCollection.ContainsKey(loadCaseName))
            {
                this.ResultsCollection.Add(loadCaseName, new LinearResult(loadCaseName));
            }

            return this.ResultsCollection[loadCaseName];
        }

        /// <summary>
        /// Same create-on-first-request rule, applied to reactions.
        /// </summary>
        public LinearResult GetLinearReaction(String loadCaseName)
        {
            if (!this.ReactionsCollection.ContainsKey(loadCaseName))
            {
                this.ReactionsCollection.Add(loadCaseName, new LinearResult(loadCaseName));
            }

            return this.ReactionsCollection[loadCaseName];
        }
    }
}
