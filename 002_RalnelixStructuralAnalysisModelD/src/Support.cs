/*
 * Records how a support restrains each of three translations and three rotations, as one
 * SupportCoordinateType per direction, together with a stiffness value for each direction.
 * Stiffness fields pair with the coordinate types by name, X with StiffnessX and RX with
 * StiffnessRX.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
namespace Ralnelix.Structural.Analysis.ModelData
{
	/// <summary>
	/// Summary description for Support.
	///None,
	///Released,
	///Fixed,
	///Spring
	/// </summary>
	public class Support : ProjectObjectBase
	{
		#region Properties

		/// <summary>
		/// The class declares no constructor, so each direction starts at the enum's default value.
		/// </summary>
		private SupportCoordinateType x;
		
		public SupportCoordinateType X
		{
			get { return x; }
			set { x = value; }
		}
		private SupportCoordinateType y;
		
		public SupportCoordinateType Y
		{
			get { return y; }
			set { y = value; }
		}
		private SupportCoordinateType z;
		
		public SupportCoordinateType Z
		{
			get { return z; }
			set { z = value; }
		}
		private SupportCoordinateType rx;
		
		public SupportCoordinateType RX
		{
			get { return rx; }
			set { rx = value; }
		}
		private SupportCoordinateType ry;
		
		public SupportCoordinateType RY
		{
			get { return ry; }
			set { ry = value; }
		}
		private SupportCoordinateType rz;
		
		public SupportCoordinateType RZ
		{
			get { return rz; }
			set { rz = value; }
		}

		/// <summary>
		/// Nothing here ties a stiffness to its direction's type: all stiffness values start at 0.0
		/// and keep any value assigned, whatever type that direction has.
		/// </summary>
		private double stiffnessX;

		public double StiffnessX
		{
			get { return stiffnessX; }
			set { stiffnessX = value; }
		}
		private double stiffnessY;

		public double StiffnessY
		{
			get { return stiffnessY; }
			set { stiffnessY = value; }
		}
		private double stiffnessZ;

		public double StiffnessZ
		{
			get { return stiffnessZ; }
			set { stiffnessZ = value; }
		}
		private double stiffnessRX;

		public double StiffnessRX
		{
			get { return stiffnessRX; }
			set { stiffnessRX = value; }
		}
		private double stiffnessRY;

		public double StiffnessRY
		{
			get { return stiffnessRY; }
			set { stiffnessRY = value; }
		}
		private double stiffnessRZ;

		public double StiffnessRZ
		{
			get { return stiffnessRZ; }
			set { stiffnessRZ = value; }
		}

		#endregion
	}
}
