/*
 * Describes one linear structural member: its end nodes, optional inner points, cross-section,
 * alignment, eccentricities, local axis settings and links to a 2D member or profiled sheeting.
 * The constructor taking id, name and cross-section runs Initialize and then sets the rest, while
 * the parameterless constructor leaves every field at its language default. AddTableOfGeometry
 * turns the start node, inner points and end node into a Member2dGeometries table, creating
 * project nodes for the inner points as it goes, so StartNode, EndNode and InnerNodes should be
 * set before it is called.
 */
using DesignInfo = Ralnelix.Structural.Analysis.ModelData.DesignInfo;
using Member2dGeometries = Ralnelix.Structural.Analysis.ModelData.Member2dGeometries;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Geometry;
namespace Ralnelix.Structural.Analysis.ModelData
{
	/// <summary>
	/// Summary description for Member.
	/// </summary>
	
	public class Member : ProjectObjectBase
	{
		private MemberRole role;
		#region Properties
		public MemberRole Role
		{
			get { return role; }
			set { role = value; }
		}
		
		private BeamShapeType shape;
		
		public BeamShapeType Shape
		{
			get { return shape; }
			set { shape = value; }
		}
		private Node startNode;
		
		public Node StartNode
		{
			get { return startNode; }
			set { startNode = value; }
		}
		private Node endNode;
		
		public Node EndNode
		{
			get { return endNode; }
			set { endNode = value; }
		}
		
		/// <summary>
		/// Inner points are plain coordinates, not nodes; they become project nodes only when
		/// AddTableOfGeometry runs.
		/// </summary>
		private Point[] innerNodes;

		public Point[] InnerNodes
		{
			get { return innerNodes; }
			set { innerNodes = value; }
		}
		
		
		private CrossSection crossSection;
		
		public CrossSection CrossSection
		{
			get { return crossSection; }
			set 
			{
				// A null value is ignored, so a cross-section cannot be cleared through this
				// property; the constructor writes the field directly and can store null.
				if(value != null)
					crossSection = value; 
			}
		}
		
		private FEMType _FEMType;
		
		public FEMType FEMType
		{
			get { return _FEMType; }
			set { _FEMType = value; }
		}
		
		private MemberSystemLineAlignment systemLineAlignment;
		
		public MemberSystemLineAlignment SystemLineAlignment
		{
			get { return systemLineAlignment; }
			set { systemLineAlignment = value; }
		}
		private double _LCSRotation; //Degrees

		public double LCSRotation
		{
			get { return _LCSRotation; }
			set { _LCSRotation = value; }
		}
		
		private double _Alpha; //Radians

		public double Alpha
		{
			get { return _Alpha; }
			set { _Alpha = value; }
		}

		private LCS _LCS;
		
		public LCS LCS
		{
			get { return _LCS; }
			set { _LCS = value; }
		}
		private double _X;
		
		public double X
		{
			get { return _X; }
			set { _X = value; }
		}
		private double _Y;
		
		public double Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		private double _Z;
		
		public double Z
		{
			get { return _Z; }
			set { _Z = value; }
		}

		/// <summary>
		/// Eccentricities of the member axis along local y and z; Members.Add fills them from its
		/// eccentricity arguments, and Initialize starts them at 0.0.
		/// </summary>
		private double ey;

		public double Ey
		{
			get { return ey; }
			set { ey = value; }
		}
		private double ez;

		public double Ez
		{
			get { return ez; }
			set { ez = value; }
		}

		private int member2dId;

		public int Member2dId
		{
			get { return member2dId; }
			set { member2dId = value; }
		}

		private string member2dName;

		public string Member2dName
		{
			get { return member2dName; }
			set { member2dName = value; }
		}
		#region Arbitrary Profile
		/// <summary>
		/// Gets/Sets Arbitrary Profile  for a Member.
		/// Arbotrary Profile consist of alignment and two cross sections.
		/// </summary>
		public ArbitraryProfile ArbitraryMember { get; set; }
		#endregion
		/// <summary>
		/// Gets / Sets Design information for Member
		/// </summary>
		public DesignInfo DesignInfo { get; set; }
		
		/// <summary>
		/// Gets/Sets a layer to which the member Id belong.
		/// Null is returned if the member does not belog to any layer.
		/// </summary>
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase.Layer Layer { get; set; }
		/// <summary>
		/// The full constructor sets this to an empty table; each AddTableOfGeometry call replaces
		/// it rather than extending it.
		/// </summary>
		private Member2dGeometries tableOfGeometry;
		/// <summary>
		/// Table of geometry for conoc members e.g.(Sheeting).
		//  the tableOfgeometry will be with the start node and the end node and as well as the inner nodes of the
		//  conoc members.
		/// </summary>
		public Member2dGeometries TableOfGeometry
		{
			get { return tableOfGeometry; }
			set { tableOfGeometry = value; }
		}

		#region profiled sheeting
		private int _profiledSheetingId;

		public int ProfiledSheetingId
		{
			get { return _profiledSheetingId; }
			set { _profiledSheetingId = value; }
		}
		private string _profiledSheetingName;

		public string ProfiledSheetingName
		{
			get { return _profiledSheetingName; }
			set { _profiledSheetingName = value; }
		} 
		#endregion

		private ShapeOfRib ribShape;

		public ShapeOfRib RibShape
		{
			get { return ribShape; }
			set { ribShape = value; }
		}

		/// <summary>
		/// Supplies the defaults the full constructor relies on: new end nodes, standard FEM type
		/// and LCS, centred system line, and zero rotation, eccentricities and coordinates. Shape,
		/// cross-section and inner points are not touched here.
		/// </summary>
		private void Initialize()
		{
			role = MemberRole.Unknown;
			startNode = new Node();
			endNode = new Node();
			_FEMType = FEMType.Standard;
			systemLineAlignment = MemberSystemLineAlignment.Centre;
			_LCSRotation = 0.0;
			ey = 0.0; ez = 0.0;
			_Alpha = 0.0;
			_LCS = LCS.Standard;

			_X = 0.0;
			_Y = 0.0;
			_Z = 0.0;

		}
		
		public Member(int id, string name, CrossSection crossSection)
		{
			// Initialize runs before the id, name and cross-section are assigned; Members.Add
			// later overwrites the end nodes it created.
			Initialize();
			Id = id;
			Name = name;
			this.crossSection = crossSection;
			member2dId = 0;
			member2dName = "";
			ribShape = ShapeOfRib.None;
			tableOfGeometry = new Member2dGeometries();
		}

		/// <summary>
		/// Skips Initialize, so nodes, cross-section and table of geometry stay null and numeric
		/// fields stay 0.
		/// </summary>
		public Member() { }

		// Project here is needed to Add New Node
		public void AddTableOfGeometry(Project project)
		{
			tableOfGeometry = new Member2dGeometries();
			Member2dEdgeType edgeType = Member2dEdgeType.Line;
			// BeamShapeType values not listed here leave the edge type at Line, and the one edge
			// type chosen is used for every entry in the table.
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
			// Entries go in path order: start node, each inner point, then end node. With two
			// inner points the table holds four entries.
			tableOfGeometry.Add(false, startNode, edgeType);
			// A null or empty InnerNodes gives a two-entry table holding only the end nodes.
			if (innerNodes != null)
			{
				foreach (Point point in innerNodes)
				{
					// Every call passes each inner point to project.Nodes.Add, so calling this
					// method again passes the same points again.
					Node node = project.Nodes.Add(point.X, point.Y, point.Z);
					tableOfGeometry.Add(false, node, edgeType);
				}
			}
			tableOfGeometry.Add(false, endNode, edgeType);
		}

		#endregion
	}
}
