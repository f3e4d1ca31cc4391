/*
 * Surface reinforcement record tied to a Member2d: geometry definition, type, mesh, material,
 * surface and direction settings, then two parallel sets of bar values, total weight, a geometry
 * table and a width.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    public class Reinforcement2D : Ralnelix.Structural.ModelData.ProjectObjectBase
    {
        #region Public Properties

        public Member2d Member { get; set;}
        public GeometryDefinition GeometryDefinition { get; set; }
        public Reinforcement2DType Reinforcement2DType { get; set; }
        public SteelReinforcementMesh Mesh { get; set; }
        public Material Material { get; set; }
        public ReinforcementSurface ReinforcementSurface { get; set; }

        public DirectionCloseToSurface NumberOfDirections { get; set; }
        public DirectionCloseToSurface DirectionCloseToSurface { get; set; }

        public double AngleOfFirstDirection { get; set; }

        public double Diameter { get; set; }
        public double ConcreteCover { get; set; }
        public double BarDistance { get; set; }
        public double Offset { get; set; }
        public double ReinforcementArea { get; set; }

        /// <summary>
        /// Fields ending in 2 mirror Diameter, ConcreteCover, BarDistance, Offset and
        /// ReinforcementArea as a second set; nothing here keeps them in step with Mesh.
        /// </summary>
        public double Diameter2 { get; set; }
        public double ConcreteCover2 { get; set; }
        public double BarDistance2 { get; set; }
        public double Offset2 { get; set; }
        public double ReinforcementArea2 { get; set; }
        public double TotalWeight { get; set; }
        public Member2dGeometries TableOfGeometry { get; set; }

        public double Width { get; set; }

        #endregion Public Properties
    }
}
