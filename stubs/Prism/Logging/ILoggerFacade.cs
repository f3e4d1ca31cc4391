// Stands in for Prism 4's logging contract (Microsoft.Practices.Prism.Logging.ILoggerFacade and its
// Category/Priority enums), which is not served. Only the members that callers use.
namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Exception,
        Info
    }

    public enum Priority
    {
        None,
        High
    }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }
}
