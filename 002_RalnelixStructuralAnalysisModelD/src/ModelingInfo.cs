/*
 * Plain data classes for detailed reinforcement. A ShearLayer holds SpanData per span, each span
 * holds Zones, and each zone holds StirrupBranches. Each branch and each ReinfBarLayer carries
 * PointArr segments for its geometry. No type here has behaviour: outside code sets and reads
 * every value. Every array property stays null until assigned, so readers must check it before
 * indexing or looping.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;


namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// Stirrup layer settings. MinMaxSpacing is a string kept apart from the numeric MinSpacing and
    /// MaxSpacing, and nothing here keeps the text and the numbers consistent. DistributionType
    /// defaults to Spacing when unset.
    /// </summary>
    public class ShearLayer
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Detailing { get; set; }
        public bool Torsional { get; set; }
        public int LayerIndex { get; set; }
        public double Area_ASW { get; set; }
        public double MandrelDiameter { get; set; }
        public int ZoneMaxNo { get; set; }
        public string MinMaxSpacing { get; set; }
        public double MainStirrupCover { get; set; }
        public double UpperStirrupCover { get; set; }
        public double LowerStirrupCover { get; set; }
        public double SideStirrupCover { get; set; }
        public DistributionType DistributionType { get; set; }
        public int NoOfCuts { get; set; }
        public int NoOfStirrups { get; set; }
        public double Diameter { get; set; }
        public double StartPos { get; set; }
        public double EndPos { get; set; }
        public Material Material { get; set; }
        public int IndexInArray { get; set; }
        public int Index { get; set; }
        public int MemberType { get; set; }
        public int CssType { get; set; }
        public double MinSpacing { get; set; }
        public double MaxSpacing { get; set; }
        public int Layout { get; set; }

        /// <summary>
        /// SpanIndex and IndexInArray are stored fields, so an entry's position in this array is
        /// not tied to either of them by this code.
        /// </summary>
        public SpanData[] SpansData { get; set; }
    }

    /// <summary>
    /// One span of a shear layer. DistributionType is stored again here and in each Zone,
    /// independently of the owning ShearLayer's value, so the three levels can differ.
    /// </summary>
    public class SpanData
    {
        public int Id { get; set; }
        public int SpanIndex { get; set; }

        public double Length { get; set; }

        public double StartPos { get; set; }
        public double EndPos { get; set; }
        public double DistanceFromBegin { get; set; }
        public double DistanceFromEnd { get; set; }
        public DistributionType DistributionType { get; set; }
        public int IndexInArray { get; set; }
        public Zone[] Zones { get; set; }
    }//class SpanData

    /// <summary>
    /// One stirrup zone within a span. SpanIndex and ZoneIndex are stored values, not derived from
    /// where the zone sits in SpanData.Zones.
    /// </summary>
    public class Zone
    {
        public int Id { get; set; }
        public string ZoneDescription { get; set; }
        public string StirrupPositionStr { get; set; }
        public double Length { get; set; }
        public double Spacing { get; set; }
        public double RealSpacing { get; set; }
        public double StartPos { get; set; }
        public double EndPos { get; set; }
        public double FirstStirrupPos { get; set; }
        public int NoOfStirrups { get; set; }
        public DistributionType DistributionType { get; set; }

        public bool IsLengthEditable { get; set; }
        public int IndexInArray { get; set; }
        public int SpanIndex { get; set; }
        public int ZoneIndex { get; set; }
        /// <summary>
        /// BranchInWebArray and StirrupBranches are separate arrays, and no matching length between
        /// them is enforced here.
        /// </summary>
        public bool[] BranchInWebArray { get; set; }
        public StirrupBranch[] StirrupBranches { get; set; }
    }//class Zone

    /// <summary>
    /// StirrupShapeStr and StirrupShapeArr both describe one branch shape, and the class keeps no
    /// link between the text and the segments.
    /// </summary>
    public class StirrupBranch
    {
        public int Id { get; set; }
        public int StirrupBranchIndex { get; set; }
        public string StirrupShapeStr { get; set; }
        public int IndexInArray { get; set; }
        public PointArr[] StirrupShapeArr { get; set; }
    }


    /// <summary>
    /// A longitudinal bar layer set against an edge. When left unset, ReinfLayerType,
    /// EdgeCornerType and EdgeType read as Basic, NoCorners and Lower, their zero members.
    /// </summary>
    public class ReinfBarLayer
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Torsional { get; set; }
        public ReinfLayerType ReinfLayerType { get; set; }
        public int LayerIndex { get; set; }
        public int EdgeId { get; set; }
        public double Diameter { get; set; }
        public int NoOfBars { get; set; }
        public double StartPos { get; set; }
        public double EndPos { get; set; }
        public Material Material { get; set; }
        public double Area_AS { get; set; }
        public int NoOfShearLinks { get; set; }
        public double Length { get; set; }
        public double EdgeDistance { get; set; }
        public double AnchorStart { get; set; }
        public double AnchorEnd { get; set; }
        public EdgeCornerType EdgeCornerType { get; set; }
        public EdgeType EdgeType { get; set; }
        public string Stirrup { get; set; }
        public int IndexInArray { get; set; }
        public int EdgeIndex { get; set; }
        public int ShearLayerIndexInArray { get; set; }
        public PointArr[] PointArr { get; set; }
    }//class ReinfBarLayer

    /// <summary>
    /// A straight segment from (XBeg, YBeg) to (XEnd, YEnd). A shape is an array of these, with
    /// Info as free text.
    /// </summary>
    public class PointArr
    {
        public int Id { get; set; }
        public double XBeg { get; set; }
        public double YBeg { get; set; }
        public double XEnd { get; set; }
        public double YEnd { get; set; }
        public string Info { get; set; }
        public int IndexInArray { get; set; }
    }
}//namespace Ralnelix.Structural.Analysis.ModelData
