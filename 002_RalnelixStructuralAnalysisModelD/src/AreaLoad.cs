/*
 * Defines the area-load data types: an empty base below LoadBase, a free area load placed by its
 * own settings, a load bound to a 2D member by name and id, and a collection that takes loads. The
 * classes only hold values and nothing here validates or computes. AreaLoadFree's constructor
 * gives each of its five enum fields a starting value and creates an empty head-node list.
 * AreaLoadMember2d starts in the local system instead.
 */
using System.Linq;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// Adds no members; it gives both area-load kinds one common type below LoadBase.
    /// </summary>
    public class AreaLoadBase : LoadBase
    {
    }

    public class AreaLoadFree : AreaLoadBase
    {
        #region Private Fields

        private AreaLoadDistribution distribution;

        private LoadValidity validity;

        private PointLoadFreeSelect select;

        private LineLoadLocation location;

        /// <summary>
        /// An untyped ArrayList, so nothing here fixes what kind of object a head node is; readers
        /// must cast each element.
        /// </summary>
        private System.Collections.ArrayList headNodes;

        private PointLoadSystem system;

        private double from;

        private double to;

        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// From and To are not set here, so they start at 0.
        /// </summary>
        public AreaLoadFree()
        {
            select = PointLoadFreeSelect.Select;
            validity = LoadValidity.ZeroZ;
            distribution = Enums.AreaLoadDistribution.Uniform;
            location = Enums.LineLoadLocation.Length;
            headNodes = new System.Collections.ArrayList();
            system = Enums.PointLoadSystem.GCS;
        }
        #endregion Public Constructors

        #region Public Properties
        public Enums.AreaLoadDistribution Distribution
        {
            get { return this.distribution; }
            set { this.distribution = value; }
        }

        public LoadValidity Validity
        {
            get { return this.validity; }
            set { this.validity = value; }
        }

        public PointLoadFreeSelect Select
        {
            get { return this.select; }
            set { this.select = value; }
        }

        public Enums.LineLoadLocation Location
        {
            get { return this.location; }
            set { this.location = value; }
        }

        /// <summary>
        /// The setter replaces the list object itself, so assigning null leaves HeadNodes null
        /// rather than an empty list.
        /// </summary>
        public System.Collections.ArrayList HeadNodes
        {
            get { return this.headNodes; }
            set { this.headNodes = value; }
        }

        public Enums.PointLoadSystem System
        {
            get { return this.system; }
            set { this.system = value; }
        }

        public double From
        {
            get { return this.from; }
            set { this.from = value; }
        }

        public double To
        {
            get { return this.to; }
            set { this.to = value; }
        }

        /// <summary>
        /// q1, q2 and q3 get no starting value in the constructor and so begin at 0.
        /// </summary>
        public double q1 { get; set; }

        public double q2 { get; set; }

        public double q3 { get; set; }
        #endregion
    }

    public class AreaLoadMember2d : AreaLoadBase
    {
        #region Private Fields
        private string member2dName;
        private int member2dId;
        private Enums.PointLoadSystem system;
        #endregion

        #region Public Constructors
        public AreaLoadMember2d()
        {
            // Member-bound loads start in LCS, while AreaLoadFree starts in GCS.
            system = Enums.PointLoadSystem.LCS;
        }

        #endregion

        #region Public Properties
        public string Member2dName
        {
            get { return member2dName; }
            set { member2dName = value; }
        }

        public int Member2dId
        {
            get { return member2dId; }
            set { member2dId = value; }
        }

        public Enums.PointLoadSystem System
        {
            get { return this.system; }
            set { this.system = value; }
        }

        #endregion
    }

    public class AreaLoads : ProjectCollectionBase
    {
        #region Public Methods
        /// <summary>
        /// Takes any LoadBase, so nothing here limits the collection to area loads; storage is left
        /// to the base class's Add.
        /// </summary>
        public void Add(LoadBase areLoad)
        {
          base.Add(areLoad);
        }
        #endregion
    }
}
