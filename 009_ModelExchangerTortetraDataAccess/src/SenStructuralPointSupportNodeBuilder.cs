/*
 * Builds point support models with fixed constraints: each of the six translation and rotation
 * directions gets a preset constraint type and stiffness, and only the supported node can be
 * changed. The node defaults to one point connection built with the builder, so every support from
 * the same builder refers to that one instance until WithRef replaces it.
 */
using CSInfrastructure.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class
        SenStructuralPointSupportNodeBuilder : BuilderBase<SenStructuralPointSupportNode,
            SenStructuralPointSupportNodeBuilder>
    {
        #region Overrides of BuilderBase<SenStructuralPointSupportNode,SenStructuralPointSupportNodeBuilder>

        protected override string NamePrefix { get; } = "Sn";

        protected override SenStructuralPointSupportNode CreateModel()
        {
            // Stiffness values are set even for Free and Fixed directions. They are constants and
            // are not derived from the node.
            var model = new SenStructuralPointSupportNode
            {
                Id = this.Id,
                Name = this.Name,
                StructuralReference = this._ref,
                TranslationXType = ConstraintType.Elastic,
                TranslationXStiffness = 1.234,
                TranslationYType = ConstraintType.Free,
                TranslationYStiffness = 5.678,
                TranslationZType = ConstraintType.Fixed,
                TranslationZStiffness = 9.012,
                RotationXType = ConstraintType.Fixed,
                RotationXStiffness = 3.456,
                RotationYType = ConstraintType.Free,
                RotationYStiffness = 7.890,
                RotationZType = ConstraintType.Elastic,
                RotationZStiffness = 1.234
            };
            return model;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Built once per builder instance when its fields are initialized, not on each CreateModel
        /// call.
        /// </summary>
        private SenStructuralPointConnection _ref = new SenStructuralPointConnectionBuilder().Build();

        #endregion

        #region With methods

        public SenStructuralPointSupportNodeBuilder WithRef(SenStructuralPointConnection data)
        {
            _ref = data;
            return this;
        }

        #endregion
    }
}
