/*
 * Serializable data record for a reinforcement mesh: producer string, MeshCode, material,
 * direction and two sets of bar values, with total weight and overlap; no member computes one
 * value from another.
 */
using Ralnelix.Structural.ModelData.Enums;
using System;

namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    [Serializable]
    public class SteelReinforcementMesh : Ralnelix.Structural.ModelData.ProjectObjectBase
    {
        #region Public Properties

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
        /// Second set mirroring Diameter, BarDistance, Offset and ReinforcementArea;
        /// Reinforcement2D has its own fields of the same names, not linked to these.
        /// </summary>
        public double Diameter2 { get; set; }
        public double BarDistance2 { get; set; }
        public double Offset2 { get; set; }
        public double ReinforcementArea2 { get; set; }
        public double TotalWeight { get; set; }
        public double BarOverLap { get; set; }


        #endregion Public Properties
    }
}
