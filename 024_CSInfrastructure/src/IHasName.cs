namespace CSInfrastructure
{
    /// <summary>
    /// An object that carries a name.
    /// </summary>
    public interface IHasName
    {
        string Name { get; }
    }
}
