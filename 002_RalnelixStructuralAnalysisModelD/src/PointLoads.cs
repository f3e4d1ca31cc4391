/*
 * Declares the point-load data types: a base that adds a coordinate system to LoadBase, a free
 * load placed by its own coordinates, a load placed along a member, and a load placed at a node,
 * plus a collection that stores them. Every property is a plain field with no validation or
 * derived values, so unset numbers stay zero and unset references stay null.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    #region PointLoadBase

    /// <summary>
    /// The base class for all point loads
    /// (Contains properties common to all point load types.)
    /// </summary>
    public class PointLoadBase : LoadBase
    {
        private PointLoadFreeSystem system;
        /// <summary>
        /// Indicates the coordinate system of a point load.
        /// </summary>
        public PointLoadFreeSystem System
        {
            get { return system; }
            set { system = value; }
        }
    }

    #endregion

    #region PointLoadFree

    /// <summary>
    /// Defines a free point load.
    /// </summary>
    public class PointLoadFree : PointLoadBase
    {
        /// <summary>
        /// Validity holds the enum's default value until assigned.
        /// </summary>
        private LoadValidity validity;
        /// <summary>
        /// Indicates the validty of a point load.
        /// </summary>
        public LoadValidity Validity
        {
            get { return validity; }
            set { validity = value; }
        }

        /// <summary>
        /// Select is declared separately here and in PointLoadPoint rather than on PointLoadBase,
        /// so code holding only a PointLoadBase cannot read it.
        /// </summary>
        PointLoadFreeSelect select;
        public PointLoadFreeSelect Select
        {
            get { return select; }
            set { select = value; }
        }


        /// <summary>
        /// The coordinates, CoordUx, CoordUy, CoordUZ, From and To are stored independently;
        /// nothing in this class checks them against each other.
        /// </summary>
        double coordX;
        public double CoordX
        {
            get { return coordX; }
            set { coordX = value; }
        }

        double coordY;
        public double CoordY
        {
            get { return coordY; }
            set { coordY = value; }
        }

        double coordZ;
        public double CoordZ
        {
            get { return coordZ; }
            set { coordZ = value; }
        }

        double coordUx;
        public double CoordUx
        {
            get { return coordUx; }
            set { coordUx = value; }
        }

        double coordUy;
        public double CoordUy
        {
            get { return coordUy; }
            set { coordUy = value; }
        }

        double coordUZ;
        public double CoordUZ
        {
            get { return coordUZ; }
            set { coordUZ = value; }
        }

        double from;
        public double From
        {
            get { return from; }
            set { from = value; }
        }

        double to;
        public double To
        {
            get { return to; }
            set { to = value; }
        }
    }

    #endregion

    #region PointLoadLine

    /// <summary>
    /// Defines a point load in a member.
    /// </summary>
    public class PointLoadLine : PointLoadBase
    {
        Member member;
        public Member Member
        {
            get { return member; }
            set { member = value; }
        }

        /// <summary>
        /// Extent holds its own Member reference; nothing here ties it to Member.
        /// </summary>
        Member extent;
        public Member Extent
        {
            get { return extent; }
            set { extent = value; }
        }

        /// <summary>
        /// PositionX is stored without a range check; CSDefinition, Origin and Repeat sit beside
        /// it, but this class does not combine them.
        /// </summary>
        double positionX;
        public double PositionX
        {
            get { return positionX; }
            set { positionX = value; }
        }

        CoordinateSystemType csDefinition;
        public CoordinateSystemType CSDefinition
        {
            get { return csDefinition; }
            set { csDefinition = value; }
        }

        MemberEnd origin;
        public MemberEnd Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        double repeat;
        public double Repeat
        {
            get { return repeat; }
            set { repeat = value; }
        }        
    }

    #endregion

    #region PointLoadPoint

    /// <summary>
    /// Defines a point load at a node.
    /// </summary>
    public class PointLoadPoint : PointLoadBase
    {
        Node node;
        public Node Node
        {
            get { return node; }
            set { node = value; }
        }

        PointLoadFreeSelect select;
        public PointLoadFreeSelect Select
        {
            get { return select; }
            set { select = value; }
        }

        /// <summary>
        /// Leaves Node null until the property is set.
        /// </summary>
        public PointLoadPoint()
        {
            node = null;
        }

        /// <summary>
        /// Keeps the given node by reference, so the same Node object stays shared with anything
        /// else that holds it.
        /// </summary>
        public PointLoadPoint(Node nde)
        {
            node = nde;
        }
    }

    #endregion

    public class PointLoads : ProjectCollectionBase
    {
        /// <summary>
        /// Takes any LoadBase, so loads that are not point loads are accepted too.
        /// </summary>
        public void Add(LoadBase pointLoad)
        {
            base.Add(pointLoad);
        }
    }
}
