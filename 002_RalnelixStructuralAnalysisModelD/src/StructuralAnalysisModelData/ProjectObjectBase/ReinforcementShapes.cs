using System;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Helper;

namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    /// <summary>
    /// Class that defines a 2 dimnesional reinforcement
    /// </summary>
    public class Reinforcement2D : Ralnelix.Structural.Analysis.ModelData.ProjectObjectBase
    {
        /// <summary>
        /// The 2D member to which it is applied
        /// </summary>
        public Member2d Member { get; set; }

        /// <summary>
        /// The point, line or a closed boundary
        /// </summary>
        public GeometryDefinition GeometryDefinition { get; set; }

        /// <summary>
        /// Bars or Mesh
        /// </summary>
        public Reinforcement2DType Reinforcement2DType { get; set; }

        /// <summary>
        /// The reinforcement mesh, if it is a mesh component used
        /// </summary>
        public SteelReinforcementMesh Mesh { get; set; }

        /// <summary>
        /// The material of this reinforcement
        /// </summary>
        public Material Material { get; set; }

        /// <summary>
        /// Upper or lower surface for extrusion
        /// </summary>
        public ReinforcementSurface ReinforcementSurface { get; set; }

        /// <summary>
        /// Typed as DirectionCloseToSurface, so it only holds One or Two.
        /// </summary>
        public DirectionCloseToSurface NumberOfDirections { get; set; }
        public DirectionCloseToSurface DirectionCloseToSurface { get; set; }
        public double AngleOfFirstDirection { get; set; }
        public double Diameter { get; set; }
        public double ConcreteCover { get; set; }
        public double BarDistance { get; set; }
        public double Offset { get; set; }
        public double ReinforcementArea { get; set; }
        /// <summary>
        /// Properties ending in 2 describe the second bar direction and mirror the first set.
        /// </summary>
        public double Diameter2 { get; set; }
        public double ConcreteCover2 { get; set; }
        public double BarDistance2 { get; set; }
        public double Offset2 { get; set; }
        public double ReinforcementArea2 { get; set; }
        public double TotalWeight { get; set; }
        /// <summary>
        /// Holds the geometry table used when GeometryDefinition needs more than one point.
        /// </summary>
        public Member2dGeometries TableOfGeometry { get; set; }
        /// <summary>
        /// The width of reinforcement in case of a line curve
        /// </summary>
        public double Width { get; set; }
    }

    /// <summary>
    /// Enum for the type of beam
    /// </summary>
    public enum BeamType
    {
        /// <summary>
        /// Default numbering: Beams_Ribs is 0 and Column is 1.
        /// </summary>
        Beams_Ribs,
        Column
    }

    /// <summary>
    /// Enum for the direction close to the surface
    /// </summary>
    public enum DirectionCloseToSurface
    {
        One,
        Two
    }

    /// <summary>
    /// Enum for the type of 2D reinforcement: bars or mesh
    /// </summary>
    public enum Reinforcement2DType
    {
        Bars,
        Mesh
    }

    /// <summary>
    /// Enum for the reinforcement surface: upper or lower
    /// </summary>
    public enum ReinforcementSurface
    {
        Upper,
        Lower
    }

}
