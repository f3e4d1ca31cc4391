/*
 * Builds point-connection models from three coordinates and an optional results collection.
 * Coordinates default to 1, 2, 3 until WithXYZ sets them. When no results were supplied, each
 * build gets a fresh list holding one displacement. Other builders in this folder use it to make
 * their default nodes.
 */
using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.ZeroD;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public sealed class SenStructuralPointConnectionBuilder :
        BuilderBase<SenStructuralPointConnection, SenStructuralPointConnectionBuilder>
    {
        #region Overrides of BuilderBase<SenStructuralPointConnection,SenStructuralPointConnectionBuilder>

        protected override string NamePrefix { get; } = "N";

        protected override SenStructuralPointConnection CreateModel()
        {
            // Default results hold one nodal displacement named after this node; they are made
            // anew for each build, so every node gets its own. Results
            // set through WithResults are kept as given.
            var nodeResults = this.results ?? new List<SenResult0DBase>
            {
                SenDisplacementInNodes0DBuilder.CreateWithName(this.Name)
            };
            // Id and Name come from the base builder, so the default displacement result carries
            // the same Name as the node it belongs to.
            var model = new SenStructuralPointConnection
            {
                Name = this.Name,
                X = this.coordinateX,
                Y = this.coordinateY,
                Z = this.coordinateZ,
                Results = nodeResults,
                Id = this.Id
            };

            return model;
        }

        #endregion

        #region Fields

        private double coordinateX = 1;
        private double coordinateY = 2;
        private double coordinateZ = 3;
        /// <summary>
        /// Null means no results were supplied; passing null to WithResults brings back the default
        /// list made on each build.
        /// </summary>
        private IReadOnlyCollection<SenResult0DBase> results;

        #endregion

        #region With methods

        /// <summary>
        /// Only stores the coordinates. They are read when CreateModel runs, so the last call
        /// before a build wins.
        /// </summary>
        public SenStructuralPointConnectionBuilder WithXYZ(double coordinateX, double coordinateY, double coordinateZ)
        {
            this.coordinateX = coordinateX;
            this.coordinateY = coordinateY;
            this.coordinateZ = coordinateZ;

            return this;
        }

        public SenStructuralPointConnectionBuilder WithResults(IReadOnlyCollection<SenResult0DBase> results)
        {
            this.results = results;
            return this;
        }

        #endregion
    }
}
