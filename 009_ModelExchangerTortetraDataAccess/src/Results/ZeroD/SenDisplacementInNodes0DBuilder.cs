using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.ZeroD
{
    /// <summary>
    /// Builds a sample nodal displacement result.
    /// </summary>
    public sealed class SenDisplacementInNodes0DBuilder : BuilderBase<SenDisplacementInNodes0D, SenDisplacementInNodes0DBuilder>
    {
        protected override string NamePrefix { get; } = "DN";

        protected override SenDisplacementInNodes0D CreateModel()
        {
            return new SenDisplacementInNodes0D
            {
                Name = this.Name,
                MemberName = this.Name,
                LoadTypeName = "LC1"
            };
        }

        /// <summary>
        /// Builds a result for the node of the given name.
        /// </summary>
        public static SenDisplacementInNodes0D CreateWithName(string name)
        {
            var result = Create();
            result.Name = name;
            result.MemberName = name;
            return result;
        }
    }
}
