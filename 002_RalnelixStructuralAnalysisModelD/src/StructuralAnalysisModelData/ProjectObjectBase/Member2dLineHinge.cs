using System;
using Ralnelix.Structural.Analysis.ModelData.Enums;
namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	/// <summary>
	/// Summary description for Member2dLineHinge.
	/// </summary>
	[Serializable]
	public class Member2dLineHinge : Ralnelix.Structural.Analysis.ModelData.ProjectObjectBase
	{
		/// <summary>
		/// Marked XmlIgnore, so the owning Member2d is not written out and must be set again after
		/// deserialization.
		/// </summary>
		private Member2d member;
		/// <summary>
		/// Gets / Sets member
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Member2d Member
		{
			get { return member; }
			set { member = value; }
		}

		private SupportCoordinateType ux;
		/// <summary>
		/// Gets / Sets ux
		/// </summary>
		public SupportCoordinateType Ux
		{
			get { return ux; }
			set { ux = value; }
		}

		private SupportCoordinateType uy;
		/// <summary>
		/// Gets / Sets uy
		/// </summary>
		public SupportCoordinateType Uy
		{
			get { return uy; }
			set { uy = value; }
		}

		private SupportCoordinateType uz;
		/// <summary>
		/// Gets / Sets uz
		/// </summary>
		public SupportCoordinateType Uz
		{
			get { return uz; }
			set { uz = value; }
		}

		private SupportCoordinateType fiX;
		/// <summary>
		///  Gets / Sets fiX
		/// </summary>
		public SupportCoordinateType FiX
		{
			get { return fiX; }
			set { fiX = value; }
		}

		private SupportCoordinateType fiY;
		/// <summary>
		///  Gets / Sets fiY
		/// </summary>
		public SupportCoordinateType FiY
		{
			get { return fiY; }
			set { fiY = value; }
		}

		private SupportCoordinateType fiZ;
		/// <summary>
		///  Gets / Sets fiZ
		/// </summary>
		public SupportCoordinateType FiZ
		{
			get { return fiZ; }
			set { fiZ = value; }
		}

		/// <summary>
		/// Translational stiffnesses are in kN/m and the rotational ones are in kNm/rad, per unit
		/// length of the hinge.
		/// </summary>
		private double stiffnessUx; // Line Stiffness [kN/m]
		/// <summary>
		/// Gets / Sets stiffnessUx
		/// </summary>
		public double StiffnessUx
		{
			get { return stiffnessUx; }
			set { stiffnessUx = value; }
		}

		private double stiffnessUy; // Line Stiffness [kN/m]
		/// <summary>
		/// Gets / Sets stiffnessUy
		/// </summary>
		public double StiffnessUy
		{
			get { return stiffnessUy; }
			set { stiffnessUy = value; }
		}

		private double stiffnessUz; // Line Stiffness [kN/m]
		/// <summary>
		/// Gets / Sets stiffnessUz
		/// </summary>
		public double StiffnessUz
		{
			get { return stiffnessUz; }
			set { stiffnessUz = value; }
		}

		private double stiffnessFiX; // Spring Line Stiffness [kNm/rad]
		/// <summary>
		/// Gets / Sets stiffnessFix
		/// </summary>
		public double StiffnessFiX
		{
			get { return stiffnessFiX; }
			set { stiffnessFiX = value; }
		}

		private double stiffnessFiY; // Spring Line Stiffness [kNm/rad]
		/// <summary>
		/// Gets / Sets stiffnessFiy
		/// </summary>
		public double StiffnessFiY
		{
			get { return stiffnessFiY; }
			set { stiffnessFiY = value; }
		}

		private double stiffnessFiZ; // Spring Line Stiffness [Knm/rad]
		/// <summary>
		/// Gets / Sets stiffnessFiz
		/// </summary>
		public double StiffnessFiZ
		{
			get { return stiffnessFiZ; }
			set { stiffnessFiZ = value; }
		}

		private int _edge; // the System edge of the member
		/// <summary>
		/// Gets / Sets  the System edge of the member
		/// </summary>
		public int Edge
		{
			get { return _edge; }
			set { _edge = value; }
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"></param>
		public Member2dLineHinge(int id)
		{
			Id = id;
			// Id 5 gives the name "LH5". Names are not padded, so they sort as strings: "LH10"
			// comes before "LH2".
			string name = "LH" + Id.ToString();
			Name = name;
		}
		/// <summary>
		/// Overload Constructor
		/// </summary>
		public Member2dLineHinge()
		{
			Id = 0;
			Name = "Unknown";
		}

		/// <summary>
		/// Comparing two member line hinge
		/// </summary>
		/// <param name="hingeObj"></param>
		/// <returns>true if they are equal, otherwise false</returns>
		public bool CompareHinge(Member2dLineHinge hingeObj)
		{
			// Only the six degree-of-freedom types are compared. Stiffness values, Edge, Member,
			// Id and Name are ignored, so two springs with different stiffness still count as
			// equal.
			bool result = hingeObj != null
				&& ux == hingeObj.ux
				&& uy == hingeObj.uy
				&& uz == hingeObj.uz
				&& fiX == hingeObj.fiX
				&& fiY == hingeObj.fiY
				&& fiZ == hingeObj.fiZ;
			return result;
		}
		public static bool CompareHinges(Member2dLineHinge hinge1, Member2dLineHinge hinge2)
		{
			// Two nulls count as equal, while one null and one non-null do not. As in
			// CompareHinge, stiffness values are not compared.
			bool result = (hinge1 == null && hinge2 == null) ||
				(hinge1 != null && hinge2 != null && hinge1.ux == hinge2.ux
					  && hinge1.uy == hinge2.uy
				&& hinge1.uz == hinge2.uz
				&& hinge1.fiX == hinge2.fiX
				&& hinge1.fiY == hinge2.fiY
				&& hinge1.fiZ == hinge2.fiZ);

			return result;
		}

		public Member2dLineHinge Copy()
		{
			// The copy gets Id 0 and the name "Unknown". Edge and Member are not carried over, so
			// the copy keeps the six degree-of-freedom types and their stiffness values.
			Member2dLineHinge hinge = new Member2dLineHinge();
			hinge.ux = this.ux;
			hinge.uy = this.uy;
			hinge.uz = this.uz;
			hinge.fiX = this.fiX;
			hinge.fiY = this.fiY;
			hinge.fiZ = this.fiZ;
			hinge.stiffnessUx = this.stiffnessUx;
			hinge.stiffnessUy = this.stiffnessUy;
			hinge.stiffnessUz = this.stiffnessUz;
			hinge.stiffnessFiX = this.stiffnessFiX;
			hinge.stiffnessFiY = this.stiffnessFiY;
			hinge.stiffnessFiZ = this.stiffnessFiZ;
			return hinge;
		}
	}
}
