/*
 * Defines the serializable detail records for one- and two-dimensional members and their openings,
 * built from CurveDetails entries that each pair a curve type with a list of nodes.
 * Member1dDetails holds nodes, hinges, rotation, curve type and Tortetra section data;
 * Member2dDetails holds two curve lists, a thickness, openings and profile sheet names. Opening
 * details share an id and curve list through OpeningDetails, with one-dimensional openings adding
 * a MemberOpening and two-dimensional ones a boundary box of nodes. Lists start empty, but setters
 * and constructors store whatever list they are given, null included.
 */
using System;
using System.Collections.Generic;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// Serializable details of a one-dimensional member, one of the types the element collection
    /// can write to XML.
    /// </summary>
    [Serializable]
    public class Member1dDetails : ElementDetails
    {
        private List<Node> nodes = new List<Node>();
        public List<Node> Nodes { get { return nodes; } set { nodes = value; } }

        /// <summary>
        /// RotationAngle and TortetraRotationAngle are stored separately and nothing here keeps them in
        /// step.
        /// </summary>
        private Double rotationAngle;
        public Double RotationAngle
        {
            get { return this.rotationAngle; }
            set { this.rotationAngle = value; }
        }

        /// <summary>
        /// Both hinges start null, so code reading them must allow for a member with no hinge at
        /// either end.
        /// </summary>
        private MemberHinge beginHinge = null;
        public MemberHinge BeginHinge
        {
            get { return this.beginHinge; }
            set { this.beginHinge = value; }
        }

        private MemberHinge endHinge = null;
        public MemberHinge EndHinge
        {
            get { return this.endHinge; }
            set { this.endHinge = value; }
        }

        /// <summary>
        /// Curve type starts as Line, unlike CurveDetails, whose type starts as None.
        /// </summary>
        private CurveType curveType = CurveType.Line;
        public CurveType CurveType
        {
            get { return this.curveType; }
            set { this.curveType = value; }
        }

        /// <summary>
        /// TortetraCsName starts as an empty string, not null.
        /// </summary>
        private string tortetraCsName = string.Empty;
        public string TortetraCsName
        {
            get { return this.tortetraCsName; }
            set { this.tortetraCsName = value; }
        }

        private double tortetraRotationAngle;
        public double TortetraRotationAngle
        {
            get { return this.tortetraRotationAngle; }
            set { this.tortetraRotationAngle = value; }
        }

        /// <summary>
        /// Each opening entry carries its curves together with a MemberOpening.
        /// </summary>
        private List<Member1DOpeningDetails> openings = new List<Member1DOpeningDetails>();
        public List<Member1DOpeningDetails> Openings { get { return openings; } set { openings = value; } }

        private List<ModelDataParameter> tortetraDimParameters = new List<ModelDataParameter>();
        public List<ModelDataParameter> TortetraDimParameters
        {
            get { return this.tortetraDimParameters; }
            set { this.tortetraDimParameters = value; }
        }
    }

    /// <summary>
    /// Adds a MemberOpening to the shared opening id and curves; the parameterless constructor
    /// leaves it null and the curve list empty, and XmlSerializer needs such a constructor to read
    /// the type.
    /// </summary>
    [Serializable]
    public class Member1DOpeningDetails : OpeningDetails
    {
        private MemberOpening memOpening;
        public MemberOpening MemOpening { get { return memOpening; } set { memOpening = value; } }

        public Member1DOpeningDetails()
        {
            
        }

        /// <summary>
        /// The given curve list is stored as the same list object, so later changes to it show up
        /// here.
        /// </summary>
        public Member1DOpeningDetails(Int32 Id, List<CurveDetails> CurveDetailList, MemberOpening MemOpening):base (Id, CurveDetailList)
        {
            this.memOpening = MemOpening;
        }
    }

    /// <summary>
    /// Serializable details of a two-dimensional member; CurveDetailList and GeometryList are two
    /// separate curve lists, both starting empty, and nothing here keeps them in step.
    /// </summary>
    [Serializable]
    public class Member2dDetails : ElementDetails
    {
        public List<CurveDetails> CurveDetailList { get { return curveDetailList; } set { curveDetailList = value; } }
        private List<CurveDetails> curveDetailList = new List<CurveDetails>();

        public List<CurveDetails> GeometryList { get { return _geometryList; } set { _geometryList = value; } }
        private List<CurveDetails> _geometryList = new List<CurveDetails>();

        /// <summary>
        /// Thickness starts at zero.
        /// </summary>
        private Double thickness;
        public Double Thickness { get { return thickness; } set { thickness = value; } }

        public List<Member2dOpeningDetails> OpeningList { get { return openingList; } set { openingList = value; } }
        private List<Member2dOpeningDetails> openingList = new List<Member2dOpeningDetails>();

        /// <summary>
        /// TortetraProfileSheet and RevitProfileSheet start as null, unlike TortetraCsName on
        /// one-dimensional members.
        /// </summary>
        private string tortetraProfileSheet;
        public string TortetraProfileSheet
        {
            get { return this.tortetraProfileSheet; }
            set { this.tortetraProfileSheet = value; }
        }

        private string revitProfileSheet;
        public string RevitProfileSheet
        {
            get { return this.revitProfileSheet; }
            set { this.revitProfileSheet = value; }
        }
    }

    /// <summary>
    /// Adds a boundary box of nodes to the shared opening id and curves.
    /// </summary>
    [Serializable]
    public class Member2dOpeningDetails : OpeningDetails
    {
        public List<Node> BoundaryBox { get { return boundaryBox; } set { boundaryBox = value; } }
        private List<Node> boundaryBox = new List<Node>();

        public Member2dOpeningDetails()
        {
        }

        public Member2dOpeningDetails(Int32 Id, List<CurveDetails> CurveDetailList) : base (Id, CurveDetailList)
        {
        }

        /// <summary>
        /// Sets only the id and boundary box, so the curve list keeps its empty default; the
        /// curve-list constructor in turn leaves the boundary box empty.
        /// </summary>
        public Member2dOpeningDetails(Int32 Id, List<Node> BoundaryBox)
        {
            this.OpeningId = Id;
            this.boundaryBox = BoundaryBox;
        }
    }

    /// <summary>
    /// One curve: its type, starting as None, and its nodes, starting as an empty list.
    /// </summary>
    [Serializable]
    public class CurveDetails
    {
        public CurveType CurveType { get { return curveType; } set { curveType = value; } }
        private CurveType curveType = CurveType.None;

        public List<Node> Nodes { get { return nodes; } set { nodes = value; } }
        private List<Node> nodes = new List<Node>();
    }

    /// <summary>
    /// Base for opening details, holding the opening id, zero by default, and its curves.
    /// </summary>
    [Serializable]
    public class OpeningDetails
    {
        private Int32 openingId;
        public Int32 OpeningId { get { return openingId; } set { openingId = value; } }

        public List<CurveDetails> CurveDetailList { get { return curveDetailList; } set { curveDetailList = value; } }
        private List<CurveDetails> curveDetailList = new List<CurveDetails>();

        public OpeningDetails()
        {
        }

        public OpeningDetails(Int32 Id, List<CurveDetails> CurveDetailList)
        {
            this.openingId = Id;
            this.curveDetailList = CurveDetailList;
        }
    }
}
