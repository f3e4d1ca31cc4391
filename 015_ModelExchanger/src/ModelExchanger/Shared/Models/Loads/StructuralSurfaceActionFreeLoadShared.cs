using ModelExchanger.Shared.Models.Enums;
using UnitsNet;

namespace ModelExchanger.Shared.Models.Loads
{
    /// <summary>
    /// The load definition of a free surface load; <typeparamref name="T"/> is the coordinate type
    /// of the load's outline.
    /// </summary>
    public abstract class StructuralSurfaceActionFreeLoadShared<T>
    {
        /// <summary>
        /// gets how the load is spread over its area
        /// </summary>
        public abstract SurfaceDistribution Distribution { get; }
    }

    /// <summary>
    /// A free surface load of one pressure over the whole area.
    /// </summary>
    public class StructuralSurfaceActionFreeLoadSharedUniform<T> : StructuralSurfaceActionFreeLoadShared<T>
    {
        public StructuralSurfaceActionFreeLoadSharedUniform(Pressure value)
        {
            Value = value;
        }

        /// <summary>
        /// gets or sets the pressure
        /// </summary>
        public Pressure Value { get; set; }

        /// <inheritdoc />
        public override SurfaceDistribution Distribution => SurfaceDistribution.Uniform;
    }
}
