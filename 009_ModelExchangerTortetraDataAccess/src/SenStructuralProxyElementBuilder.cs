/*
 * Builds proxy element models that pair a material with a 3D solid geometry, plus a layer name and
 * a colour. Material and geometry default to objects created by their own builders when this
 * builder is made. Each With method swaps one field, and CreateModel copies all four into the
 * model along with Id and Name.
 */
using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Solid3D;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Drawing;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public sealed class SenStructuralProxyElementBuilder :
        BuilderBase<SenStructuralProxyElement, SenStructuralProxyElementBuilder>
    {
        #region Overrides of BuilderBase<SenStructuralProxyElement,SenStructuralProxyElementBuilder>

        protected override string NamePrefix { get; } = "Solid3D";

        protected override SenStructuralProxyElement CreateModel()
        {
            var model = new SenStructuralProxyElement
            {
                Id = this.Id,
                Name = this.Name,
                Material = this.material,
                Geometry = this.senSolid,
                Layer = this.layer,
                Color = this.color
            };

            return model;
        }

        #region Fields

        /// <summary>
        /// Created once per builder, so successive builds share the same material and solid
        /// instances unless they are replaced.
        /// </summary>
        private SenStructuralMaterial material = BuilderBase<SenStructuralMaterial, SenMaterialBuilder>.Create();

        private SenSolid3D senSolid =
            BuilderBase<SenSolid3D, SenSolid3DBuilder>.Create();

        private string layer = "StructuralProxyElement";
        /// <summary>
        /// ToArgb returns a signed int whose sign bit is set when alpha is 255, so unchecked keeps
        /// the same 32 bits as a uint instead of failing in a checked context.
        /// </summary>
        private uint? color = unchecked((uint) Color.MediumPurple.ToArgb());

        #endregion

        #region With methods

        public SenStructuralProxyElementBuilder WithMaterial(SenStructuralMaterial material)
        {
            this.material = material;
            return this;
        }

        public SenStructuralProxyElementBuilder WithGeometry(SenSolid3D geometry)
        {
            this.senSolid = geometry;
            return this;
        }

        public SenStructuralProxyElementBuilder WithLayer(string layer)
        {
            this.layer = layer;
            return this;
        }

        /// <summary>
        /// Accepts null, in which case the model is built without a colour.
        /// </summary>
        public SenStructuralProxyElementBuilder WithColor(uint? color)
        {
            this.color = color;
            return this;
        }

        #endregion

        #endregion
    }
}
