/*
 * Holds the results of one load case as separate mutable lists of doubles, one list per force,
 * moment, displacement, rotation and reaction component, plus RelativeCoordinates. The lists start
 * empty, and nothing ties their lengths together. MaxIndexOfFz and MinIndexOfFz, the only computed
 * members, search Fz. AnalysisResultsHelper.GetResult reads the first and last entries of the
 * force and moment lists as a member's start and end values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.ModelData
{
    public class LinearResult
    {
        /// <summary>
        /// This is the tolerance for matching entries to the extreme, and the first entry within
        /// 1e-6 of it wins. So fz = [5.0, 5.0000005, 3] gives a max of 5.0000005 but a MaxIndexOfFz
        /// of 0.
        /// </summary>
        private const double eps = 1e-6;
        private string loadCaseName = string.Empty;
        /// <summary>
        /// Every list starts empty rather than null, so Count and LINQ calls work on a fresh
        /// instance.
        /// </summary>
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

        /// <summary>
        /// Only the name is set, and all lists stay empty until they are filled through the
        /// properties.
        /// </summary>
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

        /// <summary>
        /// The setters swap the list object itself, so a caller holding the earlier list keeps the
        /// old one.
        /// </summary>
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

        /// <summary>
        /// AnalysisResultsHelper.GetResult returns null when Fx is empty, even if other lists hold
        /// values, and it takes compression from the negative entries of Fx.
        /// </summary>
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

        public int MaxIndexOfFz
        {
            get
            {
                // This guard is needed because Max on an empty list throws
                // InvalidOperationException, and -1 means there is no index.
                if (fz.Count < 1)
                    return -1;

                double max = fz.Max();
                // For example, fz = [-2, 7, 7] gives a max of 7 and index 1, the first match.
                return fz.FindIndex(v => Math.Abs(v - max) < eps);
            }
        }

        public int MinIndexOfFz
        {
            get
            {
                if (fz.Count < 1)
                    return -1;

                double min = fz.Min();
                // For example, fz = [4, -3, -3.0000001] gives a min of -3.0000001 but index 1,
                // since -3 lies within eps of it.
                return fz.FindIndex(v => Math.Abs(v - min) < eps);
            }
        }

        #endregion
    }
}
