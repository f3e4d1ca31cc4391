// Stands in for Prism 4's Microsoft.Practices.Prism.Regions.IRegionManager, which is not served. A module
// base takes one beside its container; no member of it is called.
namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
    }
}
