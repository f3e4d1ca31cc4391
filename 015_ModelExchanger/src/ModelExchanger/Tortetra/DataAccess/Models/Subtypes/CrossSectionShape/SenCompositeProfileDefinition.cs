using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape
{
    /// <summary>
    /// defines a composite <see cref="SenStructuralCrossSection"/> profile
    /// </summary>
    public sealed class SenCompositeProfileDefinition
    {
        /// <summary>
        /// defines the name of definied profile
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// gets the this <see cref="SenStructuralCrossSection"/> definition of polygon definitions with overlap
        /// </summary>
        public IReadOnlyList<SenPolygonDefinition> PolygonDefinitions { get; set; }

    }

    /// <summary>
    /// defines a <see cref="SenStructuralCrossSection"/> polygon point with material and overlap
    /// </summary>
    public sealed class SenPolygonDefinition
    {
        /// <summary>
        /// gets or sets the <see cref="SenStructuralMaterial"/> of the polygon which is used for this part of the profile
        /// </summary>
        public SenStructuralMaterial Material { get; set; }

        /// <summary>
        /// indicates the not overlapped profile of SenPolygon
        /// </summary>
        public IReadOnlyList<Point2D> Points { get; set; }

        /// <summary>
        /// indicateds the overlap value
        /// </summary>
        public int Overlap { get; set; }
    }
}
