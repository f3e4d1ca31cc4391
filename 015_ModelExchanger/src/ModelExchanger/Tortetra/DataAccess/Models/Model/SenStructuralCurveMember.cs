using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// The beam. Its class identifier stands nowhere in the model, so this one is new and fixed
    /// (not the analysis program's own).
    /// </summary>
    [SenClass("D1B6F2A4-3C5E-4F7A-9B8C-0E1F2A3B4C01")]
    [DependsOn(typeof(SenStructuralPointConnection), typeof(SenStructuralCrossSection))]
    public class SenStructuralCurveMember : SenStructuralCurveMemberBase
    {
        /// <summary>
        /// gets or sets the eccentricity along the local y-axis in meters
        /// </summary>
        public double EccentricityEy { get; set; }

        /// <summary>
        /// gets or sets the rotation of the local coordinate system in radians
        /// </summary>
        public double LCSRotation { get; set; }

        public CurveLCSType LCSType { get; set; }
    }
}
