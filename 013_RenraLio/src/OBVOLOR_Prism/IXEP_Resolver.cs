namespace OBVOLOR_Prism.Interfaces
{
    /// <summary>
    /// creates an instance of T on each call
    /// </summary>
    public interface IXEP_Resolver<T>
    {
        T Resolve();
    }
}
