using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Solid3D
{
    /// <summary>
    /// Builds an empty solid (no vertices, edges or planes), for elements whose geometry a test
    /// does not look at.
    /// </summary>
    public sealed class SenSolid3DBuilder : BuilderBase<SenSolid3D, SenSolid3DBuilder>
    {
        protected override string NamePrefix { get; } = "S3D";

        protected override SenSolid3D CreateModel()
        {
            return new SenSolid3D();
        }
    }
}
