using Ralnelix.Structural.ModelData.Geometry;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Support of a 2D member on subsoil. All properties start unset.
    /// </summary>
    public class SurfaceSupport : ProjectObjectBase
    {
        /// <summary>
        /// Member.
        /// </summary>
        public Member2d Member { get; set; }
        /// <summary>
        /// Soil profile.
        /// </summary>
        public SubSoil SubSoil { get; set; }
        /// <summary>
        /// Type.
        /// </summary>
        public SurfaceSupportType Type { get; set; }

        public SurfaceSupport()
        {
        }
    }
}
