using CSInfrastructure.FluentConfiguration;

namespace ModelExchanger.Tortetra.DataAccess.Contracts
{
    /// <summary>
    /// The configuration of one property of a Sen object (name, type and value come from
    /// <see cref="IObjectPropertyConfiguration"/>).
    /// </summary>
    public interface ISenObjectPropertyConfiguration : IObjectPropertyConfiguration
    {
        /// <summary>
        /// gets whether the property is written to the file; false keeps it in the
        /// unsupported-attributes side file
        /// </summary>
        bool ExportToSen { get; }
    }
}
