using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using OBVOLOR_Prism.Interfaces;
using Unity;

namespace OBVOLOR_Prism.Implementation
{
    /// <summary>
    /// base of the maker's modules: registers their types in the container
    /// </summary>
    public abstract class OBVOLOR_Module : IModule
    {
        /// <param name="container">container of the host</param>
        /// <param name="regionManager">region manager of the host (may be null)</param>
        protected OBVOLOR_Module(IUnityContainer container, IRegionManager regionManager)
        {
            Container = container;
            // Types take IXEP_Resolver<T> to create T on demand, for any T.
            Container.RegisterType(typeof(IXEP_Resolver<>), typeof(OBVOLOR_Resolver<>));
        }

        /// <summary>
        /// registers the module's types only
        /// </summary>
        public abstract void InitializeOnlyTypes();

        /// <summary>
        /// initializes the module
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// maps TFrom to TTo, a new TTo on each resolve
        /// </summary>
        protected void RegisterType<TFrom, TTo>() where TTo : TFrom
        {
            Container.RegisterType<TFrom, TTo>();
        }

        protected IUnityContainer Container { get; }
    }
}
