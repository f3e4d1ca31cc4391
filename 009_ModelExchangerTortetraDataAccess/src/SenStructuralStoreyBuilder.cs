/*
 * Builds storey models that carry an Id, a Name and a height level. The height defaults to 3 m and
 * is replaced through WithHeight. It is a UnitsNet Length, so callers can pass it in any length
 * unit.
 */
using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class SenStructuralStoreyBuilder : BuilderBase<SenStructuralStorey, SenStructuralStoreyBuilder>
    {
        #region Overrides of BuilderBase<SenStructuralStorey,SenStructuralStoreyBuilder>

        protected override string NamePrefix { get; } = "Storey";

        protected override SenStructuralStorey CreateModel()
        {
            return new SenStructuralStorey
            {
                Id = this.Id,
                Name = this.Name,
                HeightLevel = this.height
            };
        }

        #endregion

        #region Fields

        /// <summary>
        /// Length is a value type, so each model gets its own copy of the height.
        /// </summary>
        private Length height = Length.FromMeters(3);

        #endregion

        #region With methods

        public SenStructuralStoreyBuilder WithHeight(Length height)
        {
            this.height = height;
            return this;
        }

        #endregion
    }
}
