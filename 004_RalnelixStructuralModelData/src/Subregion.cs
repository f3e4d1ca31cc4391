using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class Subregion : ProjectObjectBase
    {
        /// <summary>
        /// Thickness of the subregion.
        /// </summary>
        public double Thickness { get; set; }
        /// <summary>
        /// Plate alignment position at the member system.
        /// </summary>
        public Member2dAlignment MemberSystemPlaneAt { get; set; }
        /// <summary>
        /// Table of geometry.
        /// </summary>
        public Member2dGeometries TableOfGeometry { get; set; }
        /// <summary>
        /// Material.
        /// </summary>
        public Material Material { get; set; }

        /// <summary>
        /// Creates a new sub-region.
        /// </summary>
        /// <param name="id">Id of the member.</param>
        /// <param name="name">Name of the member.</param>
        /// <param name="mem2d">Member.</param>
        /// <param name="thickness">Thickness of the subregion.</param>
        /// <param name="systemPlateAt">Plate alignment position at the member system.</param>
        /// <param name="tableOfgemetry">Table of geometry.</param>
        public Subregion(int id, string name, Member2d mem2d, double thickness, Member2dAlignment systemPlateAt, Member2dGeometries tableOfgemetry)
        {
            // The geometry table is rebuilt from mem2d and the passed table, and the passed
            // instance is not kept. Material is left unset, and mem2d is used only for this table.
            var TGeometry = new Member2dGeometries(id, name, mem2d, tableOfgemetry);
            Id = id;
            Name = name;
            Thickness = thickness;
            MemberSystemPlaneAt = systemPlateAt;
            TableOfGeometry = TGeometry;
        }
    }
}
