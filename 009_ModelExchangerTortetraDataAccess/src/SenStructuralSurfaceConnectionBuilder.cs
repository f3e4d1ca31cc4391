/*
 * Builds surface connection models that link a surface member to a subsoil and, optionally, to a
 * region of that surface. Surface and subsoil default to objects built once when the builder is
 * created, so all connections from one builder share them. The region stays null unless WithRegion
 * supplies one.
 */
using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class
        SenStructuralSurfaceConnectionBuilder : BuilderBase<SenStructuralSurfaceConnection,
            SenStructuralSurfaceConnectionBuilder>
    {
        #region Overrides of BuilderBase<SenStructuralSurfaceConnection,SenStructuralSurfaceConnectionBuilder>

        protected override string NamePrefix { get; } = "SS";

        protected override SenStructuralSurfaceConnection CreateModel()
        {
            var model = new SenStructuralSurfaceConnection
            {
                Id = this.Id,
                Name = this.Name,
                Member2D = this._surface,
                Subsoil = this._subsoil,
                Member2DRegion = this._region
            };

            return model;
        }

        #endregion

        #region Fields

        private SenSubsoil _subsoil = new SenSubsoilBuilder().Build();
        private SenStructuralSurfaceMember _surface = new SenStructuralSurfaceMemberBuilder().Build();
        /// <summary>
        /// Null by default, so the model's Member2DRegion is null unless it is set.
        /// </summary>
        private SenStructuralSurfaceMemberRegion _region;

        #endregion

        #region With methods

        public SenStructuralSurfaceConnectionBuilder WithSurface(SenStructuralSurfaceMember surface)
        {
            this._surface = surface;
            return this;
        }

        public SenStructuralSurfaceConnectionBuilder WithSubsoil(SenSubsoil subsoil)
        {
            this._subsoil = subsoil;
            return this;
        }

        /// <summary>
        /// No check ties the region to the surface; both are passed through as given.
        /// </summary>
        public SenStructuralSurfaceConnectionBuilder WithRegion(SenStructuralSurfaceMemberRegion value)
        {
            this._region = value;
            return this;
        }

        #endregion
    }
}
