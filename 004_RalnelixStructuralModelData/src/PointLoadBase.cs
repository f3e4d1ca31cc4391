/*
 * Base for point loads; it adds only a PointLoadFreeSystem setting to LoadBase.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class PointLoadBase : LoadBase
    {
        public PointLoadFreeSystem System { get; set; }
    }
}
