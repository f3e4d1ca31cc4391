/*
 * Section line drawn on a slab, set by a start point, an end point, a draw direction and a point
 * giving the direction of the cut.
 */
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Geometry;

namespace Ralnelix.Structural.ModelData
{
    public class SectionOnSlab : ProjectObjectBase
    {
        public SectionOnSlabDrawDirection DrawDirection { get; set; }
        public Point DirectionOfCut { get; set; }
        public Point StartPoint { get; set; }
        public Point Endpoint { get; set; }


        /// <summary>
        /// This is the only constructor, so all six values are needed to create a section. Id and
        /// Name are written to the inherited members.
        /// </summary>
        public SectionOnSlab(int id, string name, SectionOnSlabDrawDirection drawDirection, Point directionOfCut, Point startPoint, Point endpoint)
        {
            Id = id;
            Name = name;
            DrawDirection = drawDirection;
            DirectionOfCut = directionOfCut;
            StartPoint = startPoint;
            Endpoint = endpoint;
        }
    }
}
