/*
 * Holds the data of one reinforcement zone along a beam. This covers the range between two
 * positions, bar position numbers, materials, diameters and counts, stirrup cover, spacing, types
 * and cuts, torsion flags, and start and end coordinates of each item. The class only stores
 * values and checks nothing. The empty constructor leaves every list null, so whoever fills the
 * object must create each list before adding to it.
 */
using System.Collections.Generic;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.ModelData
{
    public class ReinforcmentLayerZoneData : ProjectObjectBase
    {
        /// <summary>
        /// The new modifier hides a member named Allocation on the base type. Code that holds this
        /// object through the base type reads that base member, not this property.
        /// </summary>
        public new Allocation Allocation { get; set; }
        public double PositionX1 { get; set; }
        public double PositionX2 { get; set; }
        public CoordinateType CoordinateType { get; set; }
        public OrigionType OrigionType { get; set; }
        public string TypeOfZone { get; set; }
        public List<int> PositionNumbers { get; set; }
        public List<Material> Materials { get; set; }
        /// <summary>
        /// Each entry is an array, so one list position can carry several diameters.
        /// </summary>
        public List<double[]> Diameters { get; set; }
        public List<int> NoOfBars { get; set; }
        public List<int> Bars { get; set; }
        public double StirrupsCovers { get; set; }
        public double StirrupsDistance { get; set; }
        public CalcOfCutNumbers CalcOfCutNumbers { get; set; }
        public int NumberOfCuts { get; set; }
        public List<StirrupType> StirrupTypes { get; set; }
        public bool WholeLengthBeamSpan { get; set; }
        public string MemberString { get; set; }
        public bool OverlappingStirrup { get; set; }
        public bool Detailing { get; set; }
        public double DiameterOfMandrel { get; set; }
        /// <summary>
        /// Start coordinates are split into three separate lists, and XEnd, YEnd and ZEnd do the
        /// same for end points. Nothing here keeps their lengths equal, so callers must keep
        /// matching indexes in step.
        /// </summary>
        public List<double> XBeg { get; set; }
        public List<double> YBeg { get; set; }
        public List<double> ZBeg { get; set; }
        public List<double> XEnd { get; set; }
        public List<double> YEnd { get; set; }
        public List<double> ZEnd { get; set; }
        public int StirrupsEdge { get; set; }
        public List<double> LengthForPresentation { get; set; }
        public List<bool> Torsion { get; set; }
        public TorsionType TorsionType { get; set; }
        public double AnchorageL { get; set; }
        public bool KeepFormWork { get; set; }
        public int Span { get; set; }

        /// <summary>
        /// Zones through Parts hold more per-item arrays and lists, again with no initialization or
        /// length checks in this class.
        /// </summary>
        public List<int> Zones { get; set; }
        public List<double[]> DistancesToBegin { get; set; }
        public List<double[]> DistancesToEnd { get; set; }
        public List<double> Lengths { get; set; }
        public List<int[]> Numbers { get; set; }
        public List<double[]> Distances { get; set; }
        public List<double[]> RealDistances { get; set; }
        public List<string> Parts { get; set; }

        public ReinforcmentLayerZoneData() { }
    }
}
