/*
 * Represents a 2D structural surface member: its material, type and behaviour, thickness,
 * alignment and eccentricities, local coordinate system settings, edge curves and internal nodes.
 * Most values are plain properties tagged with Sen property identifiers. The constructor gives
 * Thickness a zero-meter value, so ThicknessForColor, which is marked as a colour dependency, can
 * be read straight away.
 */
using System;
using System.Collections.Generic;
using CSInfrastructure;
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes.Color;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using UnitsNet;
using MemberThickness = ModelExchanger.AnalysisDataModel.Subtypes.MemberThickness<ModelExchanger.Tortetra.DataAccess.Models.Model.SenStructuralPointConnection>;
namespace ModelExchanger.Tortetra.DataAccess.Models.Model {

	/// <summary>
	/// This object is attached to the member2D file.
	/// </summary>
	[SenClass("8708ED31-8E66-11D4-AD94-F6F5DE2BE344")]
	[DependsOn(typeof(SenStructuralPointConnection), typeof(SenStructuralMaterial))]
    [SenModelColor]
	public class SenStructuralSurfaceMember : SenBaseElement, 
		IHasLCSAdjustment<Member2DLCSType>, IHasColor, ISenIHasInternalNodes, IHasLayer
	{
		/// <summary>
		/// Defaults to an empty array, so it can be enumerated without a null check until something
		/// replaces it.
		/// </summary>
		public IReadOnlyList<SenStructuralPointConnection> InternalNodes { get; set; } = Array.Empty<SenStructuralPointConnection>();

		/// <summary>
		/// Default constructor sets a value for the Thickness as the thickness is required for DSecEditor / Model Editor.
		/// </summary>
		public SenStructuralSurfaceMember() => Thickness = new MemberThickness(new Length(0, UnitsNet.Units.LengthUnit.Meter));

        /// <summary>
        /// Computed on each read from Thickness.ThicknessFirst in meters. For a freshly constructed
        /// member it returns 0, and it depends on Thickness being non-null.
        /// </summary>
        [SenModelColorDoubleDependency]
		public double ThicknessForColor => this.Thickness.ThicknessFirst.Meters;


        /// <summary>
        /// The public setter can replace the zero default set in the constructor; ThicknessForColor
        /// follows whatever value is current.
        /// </summary>
        public MemberThickness Thickness { get; set; }


		#region Material

		/// <summary>
		/// <para>ID of the material in the associated material database</para>
		/// </summary>
		[SenReference("77705284-EEB9-11D4-B450-00104BC3B531")]
		public SenStructuralMaterial Material { get; set; } = default!;


		[SenProperty("9E0940DF-9062-456A-AF36-7F16AD031295")]
		public Member2DType Type { get; set; }


		[SenProperty("323F8707-F52C-409a-BFAF-7A6EB0715295")]
		public Member2DBehaviour Behaviour { get; set; }

		#endregion

		[SenProperty("35E4A750-E358-11D4-AE4C-000000000000")]
		public string? Layer { get; set; }


		#region Member Geometry

		[SenProperty("54DE517C-F821-4fda-9D7C-4E552CA89126")]
		public Member2DAlignment Alignment { get; set; }

		/// <summary>
		/// Stored as a raw double here, whereas the rib class keeps its EccentricityEz as a
		/// UnitsNet Length.
		/// </summary>
		[SenProperty("92FAA4D4-FE27-49EA-9D21-91A7EC47E12E")]
		public double EccentricityEz { get; set; }

		[SenProperty("10E009FB-0AEA-4a4c-B2D0-EAAE455350EB")]
		public double CadModelEccZ { get; set; }
        #endregion
        

        #region Colors

        /// <summary>
        /// <para>Color (RGB) of surface for tortetra behaviour</para>
        /// <para>Only settable for internal use, otherwise these wont be exported (read-only)</para>
        /// </summary>
        public uint? Color { get; set; }
        #endregion

        /// <summary>
        /// An integer code with no enum attached in this class.
        /// </summary>
        [SenProperty("EA31B9FE-329C-4DE7-9B0E-397A97799B7C")]
        public int Shape { get; set; }

        #region LCS

        [SenProperty("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F")]
        public Member2DLCSType LCSType { get; set; }

        [SenProperty("CF40AB76-1538-4aaa-9E12-A5590CCE6921")]
        public double SlabLocalAxis { get; set; }

        /// <summary>
        /// Initialized with default!, so it stays null until it is assigned and must be set before
        /// it is enumerated.
        /// </summary>
        public IEnumerable<Curve> Edges { get; set; } = default!;

        [SenProperty("C118B81C-1220-4eb5-8E44-1E07C8E9FCFE")]
        public double LCSRotation { get; set; }


        [SenProperty("B2A52058-32CC-490e-A29E-814A2EEB376F")]
        public double LCSVectX { get; set; }

        [SenProperty("97A685A1-5C11-44e2-BA33-AE193439F393")]
        public double LCSVectY { get; set; }

        [SenProperty("6BF4038A-2BF8-4d47-A85B-6A038F5ED063")]
        public double LCSVectZ { get; set; }

        /// <summary>
        /// The second LCS vector components are tagged with an extra false argument, as
        /// LCSTypeDefault is.
        /// </summary>
        [SenProperty("7D9B9DAE-B5D4-4967-A97C-C4AEB99A6FF3", false)]
        public double LCSVectX2 { get; set; }

        [SenProperty("D5BA4C28-BB43-4e66-A167-056D6274F850", false)]
        public double LCSVectY2 { get; set; }

        [SenProperty("7CDD7DC0-B660-4464-9655-D5D8A318CDC5", false)]
        public double LCSVectZ2 { get; set; }

        /// <summary>
        /// Shares its identifier with LCSType but is typed double rather than Member2DLCSType.
        /// </summary>
        [SenProperty("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F", false)]
        public double LCSTypeDefault { get; set; }
        #endregion
        /// <summary>
        /// Nullable, so a surface member need not have a parent id.
        /// </summary>
        public Guid? ParentId { get; set; }
	}
}
