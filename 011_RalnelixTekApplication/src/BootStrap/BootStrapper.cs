/*
 * Builds a Castle Windsor container and registers in it the container itself and the public types
 * of three assemblies, then returns an IComponentProvider resolved from it. RegisterInstances
 * creates a new container on every call and replaces Container, so it has to run before anything
 * reads Container. ComponentProvider receives that registered container through its constructor,
 * so lookups made through the returned provider go to the same container.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tek.Application.BootStrap
{
    public static class BootStrapper
    {
        public static IWindsorContainer Container { get; private set; }

        public static IComponentProvider RegisterInstances()
        {
            Container = new WindsorContainer();
            // Registering the container as an instance is what lets ComponentProvider's
            // constructor be given this same container.
            Container.Register(Component.For<IWindsorContainer>().Instance(Container));
            // Every public type in this assembly, Ralnelix.Tek.Core and Ralnelix.Tek.Mapper is
            // registered under all its interfaces as a singleton.
            Container.Register(Classes.FromThisAssembly().Where(type => type.IsPublic).WithServiceAllInterfaces().LifestyleSingleton());
            Container.Register(Classes.FromAssemblyNamed("Ralnelix.Tek.Core").Where(type => type.IsPublic).WithServiceAllInterfaces().LifestyleSingleton());
            Container.Register(Classes.FromAssemblyNamed("Ralnelix.Tek.Mapper").Where(type => type.IsPublic).WithServiceAllInterfaces().LifestyleSingleton());

            // This works because ComponentProvider below is public and implements
            // IComponentProvider, so it is registered as a singleton by the scan above.
            return Container.Resolve<IComponentProvider>();
        }

        public static void Cleanup()
        {
        }
    }

    public class ComponentProvider : IComponentProvider
    {
        private readonly IWindsorContainer _container;

        public ComponentProvider(IWindsorContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Each call goes straight to the container, so singleton registrations come back as the
        /// same instance every time.
        /// </summary>
        public T Resolve<T>()
        {
            return _container.Resolve<T>();
        }
    }
}
