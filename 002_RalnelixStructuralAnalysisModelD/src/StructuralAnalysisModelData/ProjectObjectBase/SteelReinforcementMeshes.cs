/*
 * Holds a steel reinforcement mesh: its producer, the MeshCode it belongs to, its material, two
 * sets of bar data, and its total weight and bar overlap. It is a plain serializable property bag;
 * a Reinforcement2D can reference one through its Mesh property.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Helper;


namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    /// <summary>
    /// Enum that defines a mesh code
    /// </summary>
    public enum MeshCode
    {
        /// <summary>
        /// All is 0, so a newly created SteelReinforcementMesh has Code set to All until it is
        /// assigned.
        /// </summary>
        All,
        CSN,
        EC,
        DIN,
        ONORM,
        AISC_ASD,
        AISC_LRFD,
        NEN,
        STN,
        France,
        SIA,
        British_standard,
        Korea,
        China,
        India
    }
    /// <summary>
    /// Class for Steel Reinforcement Mesh.
    /// </summary>
    [Serializable]
    public class SteelReinforcementMesh : Ralnelix.Structural.Analysis.ModelData.ProjectObjectBase
    {
        public string Producer { get; set; }

        public MeshCode Code { get; set; }

        public int MaterialIncluded { get; set; }

        public Material Material { get; set; }

        public DirectionCloseToSurface DirectionCloseToSurface { get; set; }

        public double Diameter { get; set; }

        public double BarDistance { get; set; }

        public double Offset { get; set; }

        public double ReinforcementArea { get; set; }

        /// <summary>
        /// The members ending in 2 hold a second set of diameter, bar distance, offset and area
        /// beside the first set.
        /// </summary>
        public double Diameter2 { get; set; }

        public double BarDistance2 { get; set; }

        public double Offset2 { get; set; }

        public double ReinforcementArea2 { get; set; }

        public double TotalWeight { get; set; }

        public double BarOverLap { get; set; }
    }
}
