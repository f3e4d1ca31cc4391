/*
 * Shear reinforcement data nested four levels deep: a ShearLayer holds SpanData entries, each
 * SpanData holds Zones, and each Zone holds StirrupBranch entries with PointArr segments plus a
 * bool flag array. Equality cascades down that tree: each IsEqualTo compares its own fields, then
 * calls a helper that checks array lengths and walks both arrays by index into the child's
 * IsEqualTo. Doubles match when they differ by less than 0.001, strings by exact ordinal
 * comparison, and the first mismatch at any level ends the whole comparison with false.
 */
using System;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Arrays in this tree are read without null checks, so SpansData and each nested array must be
    /// set, possibly empty, on both sides before comparing.
    /// </summary>
    [Serializable()]
    public class ShearLayer
    {

        public int Id { get; set; }
        
        public String Name { get; set; }

        public bool Detailing { get; set; }

        public bool Torsional { get; set; }
        
        public int LayerIndex { get; set; }

        public double Area_ASW { get; set; }

        public double MandrelDiameter { get; set; }

        public int ZoneMaxNo { get; set; }

        public String MinMaxSpacing { get; set; }
                                    
        public double MainStirrupCover { get; set; }

        public double UpperStirrupCover { get; set; }

        public double LowerStirrupCover { get; set; }

        public double SideStirrupCover { get; set; }

        public DistributionType DistributionType { get; set; }
                                    
        public int  NoOfCuts { get; set; }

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

        public SpanData[] SpansData { get; set; }

        /// <summary>
        /// Id, Name, MinSpacing and MaxSpacing are not compared; spacing is judged only through the
        /// MinMaxSpacing string, so layers whose numbers differ but whose strings agree are equal.
        /// </summary>
        public bool IsEqualTo(ShearLayer shearLayer)
        {
            bool result = false;
            // Integer, enum and string fields are checked before the doubles, and Material is
            // matched by Name alone, so two distinct Material objects with the same name count as
            // equal. Both Material values must be non-null.
            if (this.Detailing == shearLayer.Detailing
                && this.Torsional == shearLayer.Torsional
                && LayerIndex == shearLayer.LayerIndex
                && this.ZoneMaxNo == shearLayer.ZoneMaxNo
                && this.MinMaxSpacing == shearLayer.MinMaxSpacing
                && this.NoOfCuts == shearLayer.NoOfCuts
                && this.NoOfStirrups == shearLayer.NoOfStirrups
                && this.IndexInArray == shearLayer.IndexInArray
                && this.Index == shearLayer.Index
                && this.MemberType == shearLayer.MemberType
                && this.CssType == shearLayer.CssType
                && this.Layout == shearLayer.Layout
                && this.DistributionType == shearLayer.DistributionType
                && Math.Abs(this.Area_ASW - shearLayer.Area_ASW) < 0.001
                && Math.Abs(this.MandrelDiameter - shearLayer.MandrelDiameter) < 0.001
                && Math.Abs(this.MainStirrupCover - shearLayer.MainStirrupCover) < 0.001
                && Math.Abs(this.UpperStirrupCover - shearLayer.UpperStirrupCover) < 0.001
                && Math.Abs(this.LowerStirrupCover - shearLayer.LowerStirrupCover) < 0.001
                && Math.Abs(this.SideStirrupCover - shearLayer.SideStirrupCover) < 0.001
                && Math.Abs(this.Diameter - shearLayer.Diameter) < 0.001
                && Math.Abs(this.StartPos - shearLayer.StartPos) < 0.001
                && Math.Abs(this.EndPos - shearLayer.EndPos) < 0.001
                && this.Material.Name == shearLayer.Material.Name
                && IsSpanDatasEqual(shearLayer.SpansData))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// SpanData order matters: span i is compared only with span i, so the same spans in
        /// another order are unequal.
        /// </summary>
        public bool IsSpanDatasEqual(SpanData[] shearLayerSpansDatas)
        {
            // The length test comes first so the loop over the argument cannot index past the end
            // of SpansData; two empty arrays are equal.
            if (this.SpansData.Length != shearLayerSpansDatas.Length)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < shearLayerSpansDatas.Length; i++)
                {
                    SpanData spanData = shearLayerSpansDatas[i];
                    if (!this.SpansData[i].IsEqualTo(spanData))
                    {
                        return false;
                    }

                }
            }

            return true;
        }
    }

    /// <summary>
    /// One span of a shear layer, with its position values and its array of Zones.
    /// </summary>
    [Serializable()]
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

        /// <summary>
        /// Id is ignored; SpanIndex, IndexInArray and DistributionType must match exactly and the
        /// five length and position values within 0.001, so StartPos 1.0 against 1.0004 passes,
        /// before the zones are compared.
        /// </summary>
        public bool IsEqualTo(SpanData spanData)
        {
            bool result = false;
            if (this.SpanIndex == spanData.SpanIndex
                && this.IndexInArray == spanData.IndexInArray
                && this.DistributionType == spanData.DistributionType
                && Math.Abs(this.Length - spanData.Length) < 0.001
                && Math.Abs(this.StartPos - spanData.StartPos) < 0.001
                && Math.Abs(this.EndPos - spanData.EndPos) < 0.001
                && Math.Abs(this.DistanceFromBegin - spanData.DistanceFromBegin) < 0.001
                && Math.Abs(this.DistanceFromEnd - spanData.DistanceFromEnd) < 0.001
                && IsZonesEqual(spanData.Zones))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Zones are compared pairwise by position after a length check, so a missing or reordered
        /// zone makes the spans unequal.
        /// </summary>
        public bool IsZonesEqual(Zone[] spanDataZones)
        {
            if(this.Zones.Length != spanDataZones.Length)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < spanDataZones.Length; i++)
                {
                    Zone zone = spanDataZones[i];
                    if (!this.Zones[i].IsEqualTo(zone))
                    {
                        return false;
                    }

                }
            }

            return true;
        }
    }

    /// <summary>
    /// One stirrup zone of a span, holding counts, spacing and positions plus per-branch data in
    /// BranchInWebArray and StirrupBranches.
    /// </summary>
    [Serializable()]
    public class Zone
    {
        public int Id { get; set; }

        public String ZoneDescription { get; set; }

        public String StirrupPositionStr { get; set; }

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

        public bool[] BranchInWebArray { get; set; }

        public StirrupBranch[] StirrupBranches { get; set; }

        /// <summary>
        /// Id, ZoneDescription and StirrupPositionStr are ignored, so zones that differ only in
        /// their display text compare equal. Numeric checks run before the two array helpers, and
        /// the flag array is compared before the stirrup branches.
        /// </summary>
        public bool IsEqualTo(Zone zone)
        {
            bool result = false;
            if(SpanIndex == zone.SpanIndex  
                && this.IndexInArray == zone.IndexInArray 
                && this.DistributionType == zone.DistributionType 
                && this.NoOfStirrups == zone.NoOfStirrups 
                && this.IsLengthEditable == zone.IsLengthEditable
                && this.IndexInArray == zone.IndexInArray
                && this.SpanIndex == zone.SpanIndex
                && this.ZoneIndex == zone.ZoneIndex
                && Math.Abs(this.Length - zone.Length) < 0.001
                && Math.Abs(this.StartPos - zone.StartPos) < 0.001
                && Math.Abs(this.EndPos - zone.EndPos) < 0.001
                && Math.Abs(this.Spacing - zone.Spacing) < 0.001
                && Math.Abs(this.RealSpacing - zone.RealSpacing) < 0.001
                && Math.Abs(this.FirstStirrupPos - zone.FirstStirrupPos) < 0.001
                && IsBranchInWebArrayEqual(zone.BranchInWebArray)
                && IsStirrupBranchesEqual(zone.StirrupBranches))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Branch i of this zone is compared only with branch i of the other; both StirrupBranches
        /// arrays must be non-null.
        /// </summary>
        public bool IsStirrupBranchesEqual(StirrupBranch[] zoneStirrupBranches)
        {
            if(this.StirrupBranches.Length != zoneStirrupBranches.Length)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < zoneStirrupBranches.Length; i++)
                {
                    StirrupBranch stirrupBranch = zoneStirrupBranches[i];
                    if (!this.StirrupBranches[i].IsEqualTo(stirrupBranch))
                    {
                        return false;
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// Compares the flags one by one after a length check; for example {true, false} against
        /// {true, true} fails at index 1.
        /// </summary>
        public bool IsBranchInWebArrayEqual(bool[] branchInWebArray)
        {
            if(this.BranchInWebArray.Length != branchInWebArray.Length)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < branchInWebArray.Length; i++)
                {
                    bool branchInWeb = branchInWebArray[i];
                    if (this.BranchInWebArray[i] != branchInWeb)
                    {
                        return false;
                    }

                }
            }

            return true;
        }
    }

    /// <summary>
    /// One stirrup branch, described by an index, a shape string and the PointArr segments of its
    /// shape.
    /// </summary>
    [Serializable()]
    public class StirrupBranch
    {
        public int Id { get; set; }

        public int StirrupBranchIndex { get; set; }

        public String StirrupShapeStr { get; set; }

        public int IndexInArray { get; set; }

        public PointArr[] StirrupShapeArr { get; set; }

        /// <summary>
        /// Id is ignored; StirrupShapeStr is compared with ==, so case matters and two nulls are
        /// equal, and the segments are compared only if the scalar fields agree.
        /// </summary>
        public bool IsEqualTo(StirrupBranch stirrupBranch)
        {
            return (StirrupBranchIndex == stirrupBranch.StirrupBranchIndex
                && this.IndexInArray == stirrupBranch.IndexInArray
                && this.StirrupShapeStr == stirrupBranch.StirrupShapeStr
                && IsPointArrsEqual(stirrupBranch.StirrupShapeArr));
        }

        /// <summary>
        /// Works like ReinfBarLayer.IsPointArrsEqual but over StirrupShapeArr: lengths first, then
        /// each segment by index through PointArr.IsEqualTo.
        /// </summary>
        public bool IsPointArrsEqual(PointArr[] stirrupShapeArr)
        {
            if(this.StirrupShapeArr.Length != stirrupShapeArr.Length)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < stirrupShapeArr.Length; i++)
                {
                    PointArr pointArr = stirrupShapeArr[i];
                    if (!this.StirrupShapeArr[i].IsEqualTo(pointArr))
                    {
                        return false;
                    }

                }
            }

            return true;
        }
    }
}
