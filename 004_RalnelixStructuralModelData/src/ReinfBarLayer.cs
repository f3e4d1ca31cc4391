/*
 * Bar layer and segment data with deep, tolerance-based equality. ReinfBarLayer.IsEqualTo compares
 * its scalar fields, then calls IsPointArrsEqual, which compares the PointArr arrays element by
 * element in order through PointArr.IsEqualTo. Doubles count as equal when they differ by less
 * than 0.001, so 12.0 and 12.0005 match but 12.0 and 12.002 do not.
 */
using System;

namespace Ralnelix.Structural.ModelData
{
    [Serializable()]
    public class ReinfBarLayer
    {

        public int Id { get; set; }
        
        public String Name { get; set; }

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

        public String Stirrup { get; set; }

        public int IndexInArray { get; set; }

        public int EdgeIndex { get; set; }

        public int ShearLayerIndexInArray { get; set; }

        public PointArr[] PointArr { get; set; }


        /// <summary>
        /// Id and Name are not compared, so two layers with different ids but the same content are
        /// equal. The argument, both Material objects and both PointArr arrays must be non-null,
        /// since their members are read directly.
        /// </summary>
        public bool IsEqualTo(ReinfBarLayer reinfBarLayer)
        {
            bool result = false;
            // Stirrup is matched ignoring case, and string.Equals treats two null values as equal.
            // Material names pass both a case-insensitive and an ordinal test, so in effect they
            // must match exactly, case included. The point arrays are compared last, only after
            // every scalar field agrees.
            if(this.Torsional == reinfBarLayer.Torsional
                && LayerIndex == reinfBarLayer.LayerIndex 
                && this.ReinfLayerType == reinfBarLayer.ReinfLayerType
                && this.EdgeId == reinfBarLayer.EdgeId                 
                && this.NoOfBars == reinfBarLayer.NoOfBars                 
                && this.EdgeIndex == reinfBarLayer.EdgeIndex
                && this.IndexInArray == reinfBarLayer.IndexInArray
                && this.ShearLayerIndexInArray == reinfBarLayer.ShearLayerIndexInArray
                && string.Equals(this.Stirrup, reinfBarLayer.Stirrup, StringComparison.OrdinalIgnoreCase) 
                && this.NoOfShearLinks == reinfBarLayer.NoOfShearLinks
                && this.EdgeCornerType == reinfBarLayer.EdgeCornerType 
                && this.EdgeType == reinfBarLayer.EdgeType
                && string.Equals(this.Material.Name, reinfBarLayer.Material.Name, StringComparison.OrdinalIgnoreCase)
               
                && Math.Abs(this.Area_AS - reinfBarLayer.Area_AS) < 0.001
                && Math.Abs(this.Length - reinfBarLayer.Length) < 0.001
                && Math.Abs(this.EdgeDistance - reinfBarLayer.EdgeDistance) < 0.001
                && Math.Abs(this.AnchorStart - reinfBarLayer.AnchorStart) < 0.001
                && Math.Abs(this.AnchorEnd - reinfBarLayer.AnchorEnd) < 0.001 

                && Math.Abs(this.Diameter - reinfBarLayer.Diameter) < 0.001
                && Math.Abs(this.StartPos - reinfBarLayer.StartPos) < 0.001
                && Math.Abs(this.EndPos - reinfBarLayer.EndPos) < 0.001
                && this.Material.Name == reinfBarLayer.Material.Name
                && IsPointArrsEqual(reinfBarLayer.PointArr))
            {
                result = true;
            }
            return result;
        }

        public bool IsPointArrsEqual(PointArr[] stirrupShapeArr)
        {
            // Matching lengths are checked before the loop, so indexing this.PointArr with the
            // argument's indices stays in range; equal arrays must also be in the same order.
            if (this.PointArr.Length != stirrupShapeArr.Length)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < stirrupShapeArr.Length; i++)
                {
                    PointArr pointArr = stirrupShapeArr[i];
                    if (!this.PointArr[i].IsEqualTo(pointArr))
                    {
                        return false;
                    }

                }
            }

            return true;
        }
    }

    /// <summary>
    /// One segment from (XBeg, YBeg) to (XEnd, YEnd); it is used both by bar layers and by stirrup
    /// branch shapes.
    /// </summary>
    [Serializable()]
    public class PointArr
    {
        public int Id { get; set; }

        public double XBeg { get; set; }

        public double YBeg { get; set; }

        public double XEnd { get; set; }

        public double YEnd { get; set; }

        public String Info{ get; set; }

        public int IndexInArray { get; set; }

        /// <summary>
        /// IndexInArray must match exactly and the four coordinates within 0.001; Id and Info are
        /// ignored, so segments that differ only in their text note compare equal.
        /// </summary>
        public bool IsEqualTo(PointArr pointArr)
        {
            bool result = false;
            if (this.IndexInArray == pointArr.IndexInArray
                && Math.Abs(this.XBeg - pointArr.XBeg) < 0.001
                && Math.Abs(this.YBeg - pointArr.YBeg) < 0.001
                && Math.Abs(this.XEnd - pointArr.XEnd) < 0.001
                && Math.Abs(this.YEnd - pointArr.YEnd) < 0.001)
            {
                result = true;
            }

            return result;
        }
    }
}
