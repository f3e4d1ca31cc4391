/*
 * Builds Member objects from analysis input and stores them keyed by name in the
 * ProjectCollectionBase dictionary. Names come from the id, and the base Add skips keys already
 * present, so a member with an id already in use is not stored, yet the new instance is still
 * returned. The shape-enum overload routes through the string-shape overload, while the rigid-link
 * overload sets the shape directly.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Geometry;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase;
namespace Ralnelix.Structural.Analysis.ModelData
{
	/// <summary>
	/// Summary description for MemberCollection.
	/// </summary>
	public class Members : ProjectCollectionBase
	{
		/// <summary>
		/// Pads ids to at least five digits: id 42 gives Member#00042, while 1234567 keeps all its
		/// digits, giving Member#1234567.
		/// </summary>
		private const string MEMBER_NAME_FORMAT = "Member#{0:######00000}";
		/// <summary>
		/// Link ids are padded the same way: id 7 gives Link#00007.
		/// </summary>
		private const string RIGIDLINK_NAME_FORMAT = "Link#{0:#####00000}";

		public Members() { }

		public void Add(Member member)
		{
			base.Add(member);
		}

		public Member Add(int id, CrossSection crossSection,
										Node startNode, Node endNode,
										MemberSystemLineAlignment systemLineAlignment,
										double eccentricityY, double eccentricityZ,
										double lcsRotation, BeamShapeType shape,
										FEMType femType, MemberRole role)
		{
			Point[] innerNodes = new Point[0];

			// The enum is passed as text: Spline becomes curve and other values use their names,
			// so Line and Arc map back, while BezierCurve and ParabolicArc match no branch and
			// leave Shape unset.
			Member member = Add(id, crossSection, startNode, endNode, innerNodes, systemLineAlignment,
				eccentricityY, eccentricityZ, lcsRotation, femType, role,
				shape == BeamShapeType.Spline ? "curve" : shape.ToString());
			return member;
		}


	public Member Add(int id, CrossSection crossSection, 
			Node startNode, Node endNode,Point[] innerNodes,
			MemberSystemLineAlignment systemLineAlignment, 
			double eccentricityY, double eccentricityZ, 
			double lcsRotation, FEMType femType,
			MemberRole role,string memShape)
		{
			string name = string.Format(MEMBER_NAME_FORMAT, id);
			Member member = new Member(id, name, crossSection);
			member.EndNode = endNode;
			member.Ey = eccentricityY;
			member.Ez = eccentricityZ;
			member.FEMType = femType;
			member.LCSRotation = lcsRotation;
			member.StartNode = startNode;
			member.SystemLineAlignment = systemLineAlignment;
			member.Role = role;
			member.InnerNodes = innerNodes;
			// Matching ignores case; a null, empty or unrecognised text leaves Shape at its
			// default value.
			if (!String.IsNullOrEmpty( memShape))
			{
				if (string.Compare(memShape, "line", true) == 0)
					member.Shape = BeamShapeType.Line;
				else if (string.Compare(memShape, "arc", true) == 0)
					member.Shape = BeamShapeType.Arc;
				else if (string.Compare(memShape, "curve", true) == 0)
					member.Shape = BeamShapeType.Spline;
			}
			base.Add(member);
			return member;
		}

		/// <summary>
		/// Add method adds new  object to the collection.
		/// </summary>
		/// <returns>The created member, named as a rigid link or as a member.</returns>
		public Member Add(int id, CrossSection crossSection,
			Node startNode, Node endNode,
			MemberSystemLineAlignment systemLineAlignment,
			double ey, double ez,
			double lcsRotation, BeamShapeType shape,
			FEMType femType, MemberRole role, bool isRigidLink)
		{
			string name = string.Empty;
			if (isRigidLink)
				name = string.Format(RIGIDLINK_NAME_FORMAT, id);
			else
				name = string.Format(MEMBER_NAME_FORMAT, id);

			Member member = new Member(id, name, crossSection);
			member.EndNode = endNode;
			member.Ey = ey;
			member.Ez = ez;
			member.FEMType = femType;
			member.LCSRotation = lcsRotation;
			// The enum is assigned directly here, so every shape is kept; InnerNodes stays null,
			// which AddTableOfGeometry treats as having no inner points.
			member.Shape = shape;
			member.StartNode = startNode;
			member.SystemLineAlignment = systemLineAlignment;
			member.Role = role;

			base.Add(member);
			return member;
		}
	}
}
