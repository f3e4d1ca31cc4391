using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// Holds one member's results and reactions, each keyed by load case name, so a load case has
    /// at most one entry in each dictionary.
    /// </summary>
    public class MemberLinearResult
    {
        private string memberName = string.Empty;
        private int memberId;
        private Dictionary<string, LinearResult> resultsCollection = new Dictionary<string, LinearResult>();
        private Dictionary<string, LinearResult> reactionsCollection = new Dictionary<string, LinearResult>();

        /// <summary>
        /// Tolerance used to match a value back to the extreme found, since the extreme is compared
        /// rather than tracked by index.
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
        /// Returns the load case whose largest Fz is the largest over all load cases, or null when
        /// no load case has any Fz values.
        /// </summary>
        public LinearResult MaxOfFzInResultsCollection
        {
            get
            {
                LinearResult result = null;
                // Load cases with an empty Fz list are skipped, because Max on an empty list
                // throws.
                var query = from q in resultsCollection.Values
                            where q.Fz.Count > 0
                            select q;

                if (query.Count() > 0)
                {
                    double max = query.Max(q => q.Fz.Max());
                    // The first load case within eps of the maximum wins; with ties the dictionary
                    // enumeration order decides which one is returned.
                    result = query.FirstOrDefault(lr => Math.Abs(lr.Fz.Max() - max) < eps);

                }

                return result;
            }
        }

        /// <summary>
        /// Returns the load case whose smallest Fz is the smallest over all load cases, or null
        /// when no load case has any Fz values.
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
                    // The first load case within eps of the minimum is returned, so among ties the
                    // enumeration order decides.
                    result = query.FirstOrDefault(lr => Math.Abs(lr.Fz.Min() - min) < eps);

                }

                return result;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Gets or creates the result for a load case, so the caller always gets an entry that
        /// stays in the collection; a null name throws from the dictionary.
        /// </summary>
        public LinearResult GetLinearResult(string loadCaseName)
        {
            if (!resultsCollection.ContainsKey(loadCaseName))
                resultsCollection.Add(loadCaseName, new LinearResult(loadCaseName));

            return resultsCollection[loadCaseName];
        }

        /// <summary>
        /// Same get-or-create rule as GetLinearResult, applied to the reactions dictionary.
        /// </summary>
        public LinearResult GetLinearReaction(string loadCaseName)
        {
            if (!reactionsCollection.ContainsKey(loadCaseName))
                reactionsCollection.Add(loadCaseName, new LinearResult(loadCaseName));

            return reactionsCollection[loadCaseName];
        }
        #endregion
    }

    /// <summary>
    /// Results for one load case along a member; the value lists are filled independently, and
    /// nothing here keeps them the same length as RelativeCoordinates.
    /// </summary>
    public class LinearResult
    {
        private const double eps = 1e-6;
        private string loadCaseName = string.Empty;
        private List<double> relativeCoordinates = new List<double>();
        private List<double> mx = new List<double>();
        private List<double> my = new List<double>();
        private List<double> mz = new List<double>();
        private List<double> fx = new List<double>();
        private List<double> fy = new List<double>();
        private List<double> fz = new List<double>();

        private List<double> ux = new List<double>();
        private List<double> uy = new List<double>();
        private List<double> uz = new List<double>();
        private List<double> rx = new List<double>();
        private List<double> ry = new List<double>();
        private List<double> rz = new List<double>();

        private List<double> reactionMx = new List<double>();
        private List<double> reactionMy = new List<double>();
        private List<double> reactionMz = new List<double>();
        private List<double> reactionRx = new List<double>();
        private List<double> reactionRy = new List<double>();
        private List<double> reactionRz = new List<double>();

        public LinearResult()
        {

        }

        public LinearResult(string loadCaseName)
        {
            this.loadCaseName = loadCaseName;
        }

        #region Public Properties

        public string LoadCaseName
        {
            get { return loadCaseName; }
            set { loadCaseName = value; }
        }

        public List<double> RelativeCoordinates
        {
            get { return relativeCoordinates; }
            set { relativeCoordinates = value; }
        }

        public List<double> Mx
        {
            get { return mx; }
            set { mx = value; }
        }

        public List<double> My
        {
            get { return my; }
            set { my = value; }
        }

        public List<double> Mz
        {
            get { return mz; }
            set { mz = value; }
        }

        public List<double> Fx
        {
            get { return fx; }
            set { fx = value; }
        }

        public List<double> Fy
        {
            get { return fy; }
            set { fy = value; }
        }

        public List<double> Fz
        {
            get { return fz; }
            set { fz = value; }
        }

        public List<double> Ux
        {
            get { return ux; }
            set { ux = value; }
        }

        public List<double> Uy
        {
            get { return uy; }
            set { uy = value; }
        }

        public List<double> Uz
        {
            get { return uz; }
            set { uz = value; }
        }

        public List<double> Rx
        {
            get { return rx; }
            set { rx = value; }
        }

        public List<double> Ry
        {
            get { return ry; }
            set { ry = value; }
        }

        public List<double> Rz
        {
            get { return rz; }
            set { rz = value; }
        }

        public List<double> ReactionMx
        {
            get { return reactionMx; }
            set { reactionMx = value; }
        }

        public List<double> ReactionMy
        {
            get { return reactionMy; }
            set { reactionMy = value; }
        }

        public List<double> ReactionMz
        {
            get { return reactionMz; }
            set { reactionMz = value; }
        }

        public List<double> ReactionRx
        {
            get { return reactionRx; }
            set { reactionRx = value; }
        }

        public List<double> ReactionRy
        {
            get { return reactionRy; }
            set { reactionRy = value; }
        }

        public List<double> ReactionRz
        {
            get { return reactionRz; }
            set { reactionRz = value; }
        }

        /// <summary>
        /// Index of the first Fz value within eps of the maximum, or -1 when Fz is empty; for
        /// example Fz of 3, 7, 7 gives 1.
        /// </summary>
        public int MaxIndexOfFz
        {
            get
            {
                if (fz.Count < 1)
                    return -1;

                double max = fz.Max();
                return fz.FindIndex(v => Math.Abs(v - max) < eps);
            }
        }

        /// <summary>
        /// Index of the first Fz value within eps of the minimum, or -1 when Fz is empty; for
        /// example Fz of 2, -5, -5 gives 1.
        /// </summary>
        public int MinIndexOfFz
        {
            get
            {
                if (fz.Count < 1)
                    return -1;

                double min = fz.Min();
                return fz.FindIndex(v => Math.Abs(v - min) < eps);
            }
        }

        #endregion
    }
}
