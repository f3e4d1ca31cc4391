using OBVOLOR_Prism.Interfaces;
using Unity;

namespace OBVOLOR_Prism.Implementation
{
    /// <summary>
    /// resolves T from the container on each call
    /// </summary>
    public class OBVOLOR_Resolver<T> : IXEP_Resolver<T>
    {
        public OBVOLOR_Resolver(IUnityContainer container)
        {
            m_container = container;
        }

        public T Resolve()
        {
            return m_container.Resolve<T>();
        }

        private readonly IUnityContainer m_container;
    }
}
