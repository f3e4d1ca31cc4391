// The maker's command and result enums of the calculator that hosts the pipes. Only the member that the
// code names is known; the full lists are agreed with the client and are not in the tree.
namespace OBVOLOR_AddDataCalculatorInterfaces.Infrastructure.Enums
{
    /// <summary>
    /// command sent through the pipe
    /// </summary>
    public enum OBVOLOR_eAppCommands
    {
        Unknown = 0
    }

    /// <summary>
    /// answer of the stop/status pipe
    /// </summary>
    public enum OBVOLOR_eAppCommandResultsAsync
    {
        Unknown = 0
    }
}
