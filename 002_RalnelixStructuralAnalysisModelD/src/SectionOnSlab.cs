using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Geometry;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// A section line drawn on a slab, stored as a direction and two points.
    /// </summary>
    public class SectionOnSlab : ProjectObjectBase
    {
        private SectionOnSlabDrawDirection drawDirection;
        private Point directionOfCut;
        private Point startPoint;
        private Point endpoint;

        /// <summary>
        /// Direction of the drawing of the sections i.e. Horizontally or vertically.
        /// </summary>
        public SectionOnSlabDrawDirection DrawDirection
        {
            get { return drawDirection; }
            set { drawDirection = value; }
        }


        /// <summary>
        /// Representation of Direction of cut.
        /// </summary>
        public Point DirectionOfCut
        {
            get { return directionOfCut; }
            set { directionOfCut = value; }
        }



        /// <summary>
        /// Start X coordinate of the section for the vertically section drawing through a beam.
        /// It is not required when the sections are drawn horizontally, however it can be specified even this case.
        /// </summary>
        public Point StartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }


        /// <summary>
        /// End Y coordinate of the section for the vertically section drawing through a beam.
        /// It is not required when the sections are drawn horizontally, however it can be specified even this case.
        /// </summary>
        public Point Endpoint
        {
            get { return endpoint; }
            set { endpoint = value; }
        }

        /// <summary>
        /// Constructor for section on slab.
        /// </summary>
        /// <param name="id">Id of the section.</param>
        /// <param name="name">Name of the section.</param>
        /// <param name="drawDirection">Direction of drawing of the sections.</param>
        /// <param name="directionOfCut">Direction of the cut.</param>
        /// <param name="startPoint">Start point for the section.</param>
        /// <param name="endpoint">End point of the section.</param>
        public SectionOnSlab(int id, string name, SectionOnSlabDrawDirection drawDirection, Point directionOfCut, Point startPoint, Point endpoint)
        {
            Id = id;
            Name = name;

            this.drawDirection = drawDirection;
            this.directionOfCut = directionOfCut;
            this.startPoint = startPoint;
            this.endpoint = endpoint;
        }
    }
}
