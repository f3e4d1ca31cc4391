/*
 * Represents an internal edge tied to a two-dimensional member and its geometry table, with a
 * length, a beam shape and a Member1 text. The constructor first resets every field through
 * initialize, then derives the edge's Id and name from the beam id and stores the member and table
 * it was given.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class InternalEdge : ProjectObjectBase
    {
        #region Data Members

        private String member1;
        public String Member1
        {
            get { return this.member1; }
            set { this.member1 = value; }
        }

        private Double length;
        public Double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        private BeamShapeType shape;
        public BeamShapeType Shape
        {
            get { return this.shape; }
            set { this.shape = value; }
        }

        private Member2d member2D;
        public Member2d Member2D
        {
            get { return this.member2D; }
            set { this.member2D = value; }
        }

        private Member2dGeometries tableOfGeometry;
        public Member2dGeometries TableOfGeometry
        {
            get { return this.tableOfGeometry; }
            set { this.tableOfGeometry = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets to defaults: no member or geometry table, an empty Member1, zero length and a
        /// Line shape.
        /// </summary>
        private void initialize()
        {
            this.member2D = null;
            this.member1 = "";
            this.length = 0.0;
            this.shape = BeamShapeType.Line;
            this.tableOfGeometry = null;
        }

        public InternalEdge(Int32 beamId, Member2d mem2d, Member2dGeometries tog)
        {
            initialize();
            // Id is the beam id times ten plus one, so beam 12 gives Id 121 and name "IN121".
            this.Id = beamId * 10 + 1;
            this.Name = "IN" + Id.ToString();
            this.member2D = mem2d;
            this.tableOfGeometry = tog;
        }

        #endregion
    }
}
