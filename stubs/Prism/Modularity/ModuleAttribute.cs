// Stands in for Prism 4's Microsoft.Practices.Prism.Modularity.ModuleAttribute, which is not served:
// names a module class for the host's module catalog.
using System;

namespace Microsoft.Practices.Prism.Modularity
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
    }
}
