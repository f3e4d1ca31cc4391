/*
 * Data record for a free reinforcement bar derived from ProjectObjectBase, plus Allocation, which
 * names another object by its Type, Id and Name. Layer here is a string, not the Layer class, and
 * no property has an initializer.
 */
using Ralnelix.Structural.ModelData.Enums;
using System.Collections.Generic;

namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    public class FreeReinforcementBar : Ralnelix.Structural.ModelData.ProjectObjectBase
    {
        #region Public Properties

        public string Layer { get; set; }
        public int PositionNumber { get; set; }
        public double Diameter { get; set; }
        public bool Detailing { get; set; }
        public Material Material { get; set; }
        public int Repetition { get; set; }
        public double DirX { get; set; }
        public double DirY { get; set; }
        public double DirZ { get; set; }
        /// <summary>
        /// Not initialized, so Allocations is null until a caller assigns a list.
        /// </summary>
        public List<Allocation> Allocations { get; set; }

        public FreeBarLocation Location { get; set; }
        public FreeBarType Type { get; set; }
        public double Horizontal { get; set; }
        public double Vertical { get; set; }
        public double Mandrel { get; set; }
        public Member2dGeometries TableOfGeometry { get; set; }

        #endregion Public Properties
    }

    /// <summary>
    /// Refers to another object indirectly; nothing checks that the Type, Id and Name match an
    /// existing object.
    /// </summary>
    public class Allocation
    {
        public System.Type ReferenceType { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
