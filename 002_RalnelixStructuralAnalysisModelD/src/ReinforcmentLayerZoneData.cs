using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;


namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// Reinforcement zone data for one beam span, with per-side lists for the external and internal
    /// sides of each zone.
    /// </summary>
    public class ReinforcmentLayerZoneData : ProjectObjectBase
    {

        /// <summary>
        /// Allocation of the zone data
        /// </summary>
        public Allocation Allocation { get; set; }

        /// <summary>
        /// Longitudinal position of the PositionX1
        /// </summary>
        public double PositionX1 { get; set; }

        /// <summary>
        /// Longitudinal position of the PositionX2
        /// </summary>
        public double PositionX2 { get; set; }

        /// <summary>
        /// Position of the Position X as DistanceFromStart (in meter) or RelativeFromStart (in percentage)
        /// </summary>
        public CoordinateType CoordinateType { get; set; }

        /// <summary>
        /// Origion to measure the position of the distribution area.
        /// </summary>
        public OrigionType OrigionType { get; set; }

        /// <summary>
        /// Type of zone like DZ_N, DZ_V, DZ_IV etc.	
        /// </summary>
        public string TypeOfZone { get; set; }

        /// <summary>
        /// They are the zones for the position no. 
        /// </summary>
        public List<int> PositionNumbers { get; set; }

        /// <summary>
        /// Material name for each Ext. & Int. sides of Zone no.
        /// </summary>
        public List<Material> Materials { get; set; }

        /// <summary>
        /// Diameters are array of four double values for each Ext. & Int. sides of Zone no.
        /// </summary>
        public List<double[]> Diameters { get; set; }

        /// <summary>
        /// Number of bars for each Ext. & Int. sides of Zone no
        /// </summary>
        public List<int> NoOfBars { get; set; }

        /// <summary>
        /// Bars are array of four double values for each Ext. & Int. sides of Zone no.
        /// </summary>
        public List<int> Bars { get; set; }

        /// <summary>
        /// UC DIRECTION / Distance of the stirrups from the external surface
        /// </summary>
        public double StirrupsCovers { get; set; }

        /// <summary>
        /// US DIRECTION / Distance between the two stirrups bars
        /// </summary>
        public double StirrupsDistance { get; set; }

        /// <summary>
        /// Calculation method of the cuts number, this can be:CALC_PROPORTION = 1 / CALC_LEVEL = 2.
        /// </summary>
        public CalcOfCutNumbers CalcOfCutNumbers { get; set; }

        /// <summary>
        /// The number of the cuts per bands in the stirrup length
        /// </summary>
        public int NumberOfCuts { get; set; }

        /// <summary>
        /// List of Stirrup Types, for each Ext. & Int. sides of Zone no. All of them are the same; for development requirement the type is not changed.
        //        This can be: B_SIMPLE_CLOSED --> Simple closed stirrups
        //B_SIMPLE_OPEN --> Simple open stirrups
        //B_CROSSED --> Crossed stirrups
        //B_MULTIPLE_SPIRAL --> Stirrups in a spiral form
        //C_SPIRAL --> Simple spiral form stirrups and
        //B_SIMPLE_CLOSED_ALL_BARS --> Closed stirrups catching all bars in a band
        /// </summary>
        public List<StirrupType> StirrupTypes { get; set; }

        /// <summary>
        /// Using whole beam length as the Zone length
        /// </summary>
        public bool WholeLengthBeamSpan { get; set; }

        /// <summary>
        /// The member string separated with comma to which the data should be included in the analysis model in Revit.
        /// </summary>
        public string MemberString { get; set; }

        /// <summary>
        /// The stirrups overlapping or not overlapping
        /// </summary>
        public bool OverlappingStirrup { get; set; }

        /// <summary>
        /// Whether the detailing are considered or no
        /// </summary>
        public bool Detailing { get; set; }

        /// <summary>
        /// Diameter of the mandrel, when it isn't equal to zero all the stirrups will influence the detailing
        /// </summary>
        public double DiameterOfMandrel { get; set; }

        /// <summary>
        /// Beginning x coordinates the stirrups
        /// </summary>
        public List<double> XBeg { get; set; }

        /// <summary>
        /// Beginning y coordinates the stirrups
        /// </summary>
        public List<double> YBeg { get; set; }

        /// <summary>
        /// Beginning z coordinates the stirrups
        /// </summary>
        public List<double> ZBeg { get; set; }

        /// <summary>
        /// End x coordinates the stirrups
        /// </summary>
        public List<double> XEnd { get; set; }

        /// <summary>
        /// End y coordinates the stirrups
        /// </summary>
        public List<double> YEnd { get; set; }

        /// <summary>
        /// End z coordinates the stirrups
        /// </summary>
        public List<double> ZEnd { get; set; }

        /// <summary>
        /// Stirrups edge starts from the beam in Axis 1. If this value is 1 (one) the starts from the same end position of the beam.
//If this value is 2 (two) the starts from the opposite end position of the beam.
        /// </summary>
        public int StirrupsEdge { get; set; }

        /// <summary>
        /// Length for presentation for each Ext. & Int. sides of Zone no. turns the normal lengths to the values represented in the presentation. This can be used i.e. in Europe the lengths are measured from the middle of the bars in unconfined width zone, but in Turkish norms the lengths are measured from the Beginning or End of the stirrups.     
 
        /// </summary>
        public List<double> LengthForPresentation { get; set; }

        /// <summary>
        /// They are True or False for each Ext. & Int. sides of Zone no.
        /// </summary>
        public List<bool> Torsion { get; set; }

        /// <summary>
        /// To decide whether it is simple or special reinforcement detail is necessary for each Ext. & Int. sides of Zone no.
        /// </summary>
        public TorsionType TorsionType { get; set; }

        /// <summary>
        /// Anchorage length calculated for each bars.
        /// </summary>
        public double AnchorageL { get; set; }

        /// <summary>
        /// Should the beam part model or Analysis model be saved in project file.
        /// </summary>
        public bool KeepFormWork { get; set; }

        /// <summary>
        /// Represent beam span no
        /// </summary>
        public int Span { get; set; }

        /// <summary>
        /// Represent zone number of the position.
        /// </summary>
        public List<int> Zones { get; set; }

        /// <summary>
        /// Distances for from the very beginning of the beam span.
        /// </summary>
        public List<double[]> DistancesToBegin { get; set; }

        /// <summary>
        /// Distances for from the very end of the beam span.
        /// </summary>
        public List<double[]> DistancesToEnd { get; set; }

        /// <summary>
        /// Represent beam span length
        /// </summary>
        public List<double> Lengths { get; set; }

        /// <summary>
        /// No of bars taken for the calculation
        /// </summary>
        public List<int[]> Numbers { get; set; }

        /// <summary>
        /// Distances for from the span begin point.
        /// </summary>
        public List<double[]> Distances { get; set; }

        /// <summary>
        /// Real distances for from the span begin point where 
        /// as the database is arranged from the begin point in quartier zone there are two points in the zone one is end and another zone begin.this real distance takes the begin point of the each zone as the span begin point..
        /// </summary>
        public List<double[]> RealDistances { get; set; }

        /// <summary>
        /// This section will be on Beginning, End or Overlapping parts regarding the Zone type.
        /// </summary>
        public List<string> Parts { get; set; }
    }
}
