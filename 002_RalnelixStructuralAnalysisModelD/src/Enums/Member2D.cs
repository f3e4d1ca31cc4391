using System;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
   /// <summary>
    /// Enum that defines the thickness type constant, variable or orthotropic
    /// </summary>
    public enum Member2dThicknessType
    {
        /// <summary>
        /// Values 2 to 4 are unused, so Orthotropic is 5.
        /// </summary>
        Constant = 0,
        Variable = 1,
        Orthotropic = 5,
    }
    /// <summary>
    /// Enum that defines the edge type
    /// </summary>
    public enum Member2dEdgeType
    {
        /// <summary>
        /// PointOnArc is -1; values 3 and 8 are unused.
        /// </summary>
        PointOnArc = -1,

        Line = 0,

        CircleArc = 1,

        CircleByCentreAndVertex = 2,

        CircleBy3Points = 4,

        ParabolicArc = 5,

        Bezier = 6,

        Spline = 7,

        LineStrip = 9
    }
    /// <summary>
    /// Enum that defines the Lcs type
    /// </summary>
    public enum Member2dLCSType
    {
        /// <summary>
        /// Single member, so the default is always Standard.
        /// </summary>
        Standard = 0
    }
    /// <summary>
    /// Enum that defines the type of the 2 dimensional member
    /// ie; plate,wall or shell
    /// </summary>
    public enum Member2dType
    {
        /// <summary>
        /// Explicit values 0 to 2 in order.
        /// </summary>
        Plate = 0,
        Wall = 1,
        Shell = 2
    }
    /// <summary>
    /// Enum that defines the shape of a rib
    /// </summary>
    public enum ShapeOfRib
    {
        /// <summary>
        /// None comes last, so the default is Tsymmetric and not None.
        /// </summary>
        Tsymmetric,
        SlabRight,
        SlabLeft,
        SlabNonSym,
        None
    }
}
