// Stands in for Prism 4's module contract (Microsoft.Practices.Prism.Modularity.IModule), which is not
// served: the host initializes each loaded module through it.
namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}
