using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{ 
    /// <summary>
    /// A region inside a 2D member with its own thickness, alignment and geometry.
    /// </summary>
    public class Subregion : ProjectObjectBase
    {
        private double thickness;
        private Member2dAlignment memberSystemPlaneAt;
        private Member2dGeometries tableOfGeometry;
        private Material material;

        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }

        public Member2dAlignment MemberSystemPlaneAt
        {
            get { return memberSystemPlaneAt; }
            set { memberSystemPlaneAt = value; }
        }

        public Member2dGeometries TableOfGeometry
        {
           get { return tableOfGeometry;}
            set { tableOfGeometry = value;}
        }

        public Material Material
        {
            get { return material; }
            set { material = value; }
        }

        /// <summary>
        /// Class constructor for subregion.
        /// </summary>
        /// <param name="id">Subregion id.</param>
        /// <param name="name">Name of the subregion.</param>
        /// <param name="mem2d">Member1d specifying the 2d member for which the subregion is specified.</param>
        /// <param name="thickness">Thickness of the 2d subregion.</param>
        /// <param name="systemPlateAt">system plate of the subregion</param>
        /// <param name="tableOfgemetry">Node and the members that make the plan of the subregion and arc and spline geometry needs to be sent in this.</param>
        public Subregion(int id,string name,Member2d mem2d,double thickness,Member2dAlignment systemPlateAt,Member2dGeometries tableOfgemetry)
        {
            // The geometry passed in is wrapped in a new table together with the id, name and
            // member before it is stored.
            Member2dGeometries tableOfGeometry = new Member2dGeometries(id, name, mem2d, tableOfgemetry);
            Id = id;
            Name = name;
            Thickness = thickness;
            MemberSystemPlaneAt = systemPlateAt;
            TableOfGeometry = tableOfGeometry;
        }
    }
}
