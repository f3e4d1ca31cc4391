using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// The first identifier matches the one on the point-connection node classes' pattern of
    /// pairing a base class id with a subtype id; this class is mapped under both.
    /// </summary>
    [SenClass("ECB5D684-7357-11D4-9F6C-00104BC3B443", "7A8DFCE7-6B96-4E69-9DD1-7FA07B0E70AB")]
    [DependsOn(typeof(SenStructuralCurveMember), typeof(SenStructuralSurfaceMember))]
    public class SenStructuralCurveMemberRib : SenStructuralCurveMemberBase, IHasSenRibWidth
    {
        /// <summary>
        /// The 2D member the rib if connected to
        /// </summary>
        [SenGeomReference(false)]
        public SenStructuralSurfaceMember? Member2D { get; set; }


        /// <summary>
        /// The rib type, can be eccentric or embedded
        /// </summary>
        [SenProperty("6002DBF3-63C1-4333-BBE5-A7503C053790")]
        public TypeOfConnection TypeOfConnection { get; set; }

        /// <summary>
        /// The position of the rib
        /// </summary>
        [SenProperty("D590E9DE-6EB7-4fdd-899F-5DD2D3C83C3D")]
        public RibShape Position { get; set; }

        #region Asymmetric Widths

        /// <summary>
        /// The width of the left side of the rib for forces, note that the left side is flipped for asymmetric
        /// Ribs so these aren't the lengths.
        /// </summary>
        [SenProperty("900EC63C-EC31-4030-80FE-12F4DAE0D409")]
        public double WidthLeftForForces { get; set; }

        /// <summary>
        /// The left width for check
        /// </summary>
        [SenProperty("DDA1A686-3E7F-4dab-A515-5182097D8C14")]
        public double WidthLeftForCheck { get; set; }

        /// <summary>
        /// Lengths are kept separately from the forces and check widths, because for asymmetric
        /// ribs the left side is flipped and the widths are not lengths.
        /// </summary>
        [SenProperty("612AB424-CB97-4f33-BDA8-42139D8D0788")]
        public double WidthLeftForForcesLength { get; set; }

        [SenProperty("10D7F77F-25A8-447a-8ACB-CCB9D45035F4")]
        public double WidthLeftForCheckLength { get; set; }

        /// <summary>
        /// Defaults to EffectiveWidth, so a rib built without setting this exports with effective
        /// width selected.
        /// </summary>
        [SenProperty("E590E9DE-6EB7-4fdd-899F-5DD2D3C83C3D")]
        public RibWidth EffectiveWidth { get; set; } = RibWidth.EffectiveWidth;

        /// <summary>
        /// The right width of the rib in forces (model view)
        /// </summary>
        [SenProperty("A00EC63C-EC31-4030-80FE-12F4DAE0D409")]
        public double WidthRightForForces { get; set; }


        /// <summary>
        /// The right-side identifiers repeat the left-side ones with only the first hex digit
        /// raised, so the pairs must stay matched when either side changes.
        /// </summary>
        [SenProperty("EDA1A686-3E7F-4dab-A515-5182097D8C14")]
        public double WidthRightForCheck { get; set; }


        [SenProperty("712AB424-CB97-4f33-BDA8-42139D8D0788")]
        public double WidthRightForForcesLength { get; set; }


        [SenProperty("20D7F77F-25A8-447a-8ACB-CCB9D45035F4")]
        public double WidthRightForCheckLength { get; set; }


        #endregion

        #region Symmetrical Widths

        /// <summary>
        /// The width of the rib for forces
        /// </summary>

        [SenProperty("900EC63C-EC31-4030-80FE-12F4DAE0D409")]
        public double WidthForForces { get; set; }


        /// <summary>
        /// The symmetrical widths reuse the left-side identifiers, so a symmetrical rib and the
        /// left side of an asymmetric rib write to the same format field.
        /// </summary>
        [SenProperty("DDA1A686-3E7F-4dab-A515-5182097D8C14")]
        public double WidthForCheck { get; set; }


        [SenProperty("612AB424-CB97-4f33-BDA8-42139D8D0788")]
        public double WidthForForcesLength { get; set; }


        [SenProperty("10D7F77F-25A8-447a-8ACB-CCB9D45035F4")]
        public double WidthForCheckLength { get; set; } 

        #endregion

        /// <summary>
        /// The rib alignment (left, center or right) of the rib
        /// </summary>
        [SenProperty("52FA6512-04F3-4d91-B380-0D4EF0FB41F3")]
        public RibAlignment Alignment { get; set; } = RibAlignment.Center;


        /// <summary>
        /// No format identifier is attached, so this eccentricity is held as a typed Length for
        /// internal use and is not mapped directly.
        /// </summary>
        public Length EccentricityEz { get; set; } = UnitsNet.Length.Zero;
    }
}
