/*
 * Marker contract that declares no members, so implementing it requires nothing.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal interface IProcessUtils
    {
    }
}
