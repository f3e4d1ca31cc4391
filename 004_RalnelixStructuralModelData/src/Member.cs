/*
 * Linear structural member holding its end nodes, optional intermediate points, cross-section and
 * placement and analysis settings. The (id, name, crossSection) constructor layers identity values
 * over Initialize's defaults, while the parameterless one leaves everything at type defaults.
 * AddTableOfGeometry reads Shape, StartNode, InnerNodes and EndNode once and rebuilds
 * TableOfGeometry from them, so later edits to those properties show up only after it runs again.
 */
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Geometry;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.ModelData
{
    public class Member : ProjectObjectBase
    {
        #region Private Variables
        /// <summary>
        /// Backing field for CrossSection; the constructor writes it directly, so unlike the setter
        /// it accepts null.
        /// </summary>
        private CrossSection crossSection;
        #endregion Private Variables

        #region Public Properties
        public MemberRole Role { get; set; }
        public BeamShapeType Shape { get; set; }
        public Node StartNode { get; set; }
        public Node EndNode { get; set; }
        public Point[] InnerNodes { get; set; }

        public CrossSection CrossSection
        {
            get
            {
                return crossSection;
            }
            // Null is ignored: assigning null keeps the previous cross-section instead of clearing
            // it.
            set
            {
                if(value!= null)
                {
                    crossSection = value;
                }
            }
        }

        public FEMType FEMType { get; set; }
        public MemberSystemLineAlignment SystemLineAlignment { get; set; }
        public double LCSRotation { get; set; }
        public double Alpha { get; set; }
        public LCS LCS { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double Ey { get; set; }
        public double Ez { get; set; }
        public int Member2dId { get; set; }
        public string Member2dName { get; set; }

        public ShapeOfRib RibShape { get; set; }

        public Member2dGeometries TableOfGeometry { get; set; }
        public ArbitraryProfile ArbitraryMember { get; set; }
        public DesignInfo DesignInfo { get; set; }
        public Layer Layer { get; set; }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Sets baseline values, including fresh StartNode and EndNode objects; Shape, InnerNodes,
        /// CrossSection, DesignInfo and Layer are left untouched.
        /// </summary>
        private void Initialize()
        {
            Role = MemberRole.Unknown;
            StartNode = new Node();
            EndNode = new Node();
            FEMType = FEMType.Standard;
            SystemLineAlignment = MemberSystemLineAlignment.Centre;
            LCSRotation = 0.0;
            Ey = 0.0;
            Ez = 0.0;
            Alpha = 0.0;
            LCS = LCS.Standard;
            X = 0.0;
            Y = 0.0;
            Z = 0.0;
        }

        /// <summary>
        /// Initialize runs first so the assignments below sit on top of its defaults; DisplayName
        /// starts equal to name.
        /// </summary>
        public Member(int id, string name, CrossSection crossSection)
        {
            Initialize();
            Id = id;
            Name = name;
            DisplayName = name;
            this.crossSection = crossSection;
            Member2dId = 0;
            Member2dName = "";
            RibShape = ShapeOfRib.None;
            TableOfGeometry = new Member2dGeometries();
        }

        /// <summary>
        /// Skips Initialize, so StartNode, EndNode and TableOfGeometry keep their type defaults
        /// until assigned.
        /// </summary>
        public Member()
        { }
        #endregion Constructors

        /// <summary>
        /// Rebuilds TableOfGeometry in order: StartNode, one node per InnerNodes point in array
        /// order, then EndNode, all tagged with one edge type mapped from Shape; a Shape not listed
        /// keeps Line. A Spline member with two inner points gives four Spline entries.
        /// </summary>
        public void AddTableOfGeometry(Project project)
        {
            TableOfGeometry = new Member2dGeometries();
            Member2dEdgeType edgeType = Member2dEdgeType.Line;
            switch (Shape)
            {
                case BeamShapeType.Arc:
                    edgeType = Member2dEdgeType.CircleArc;
                    break;

                case BeamShapeType.BezierCurve:
                    edgeType = Member2dEdgeType.Bezier;
                    break;

                case BeamShapeType.Line:
                    edgeType = Member2dEdgeType.Line;
                    break;

                case BeamShapeType.ParabolicArc:
                    edgeType = Member2dEdgeType.ParabolicArc;
                    break;

                case BeamShapeType.Spline:
                    edgeType = Member2dEdgeType.Spline;
                    break;
            }

            TableOfGeometry.Add(false, StartNode, edgeType);
            if (this.InnerNodes != null)
            {
                foreach (Point point in InnerNodes)
                {
                    // Inner points are plain coordinates, so NodeHelper.AddNode turns each into a
                    // node with the project before it enters the table.
                    var node = NodeHelper.AddNode(project, point.X, point.Y, point.Z);
                    TableOfGeometry.Add(false, node, edgeType);
                }
            }
            TableOfGeometry.Add(false, EndNode, edgeType);
        }
    }

    public class ArbitraryProfile
    {
        public TypeOfCss TypeOfCrossSection { get; set; }
        public int CrossSection1 { get; set; }
        public int CrossSection2 { get; set; }
        public ArbitraryProfileAlignment ArbitraryProfAlignment { get; set; }
    }
}
