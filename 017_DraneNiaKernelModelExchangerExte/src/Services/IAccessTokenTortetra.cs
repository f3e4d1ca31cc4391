/*
 * Defines the BimPlus login, logout and access-token operations, and inherits a single
 * access-token validity check.
 */
using System;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Models.AccessToken;

namespace DraneNia.Kernel.ModelExchangerExtension.Integration.Services
{
    public interface IAccessTokenTortetra : IAccessTokenHelpInfo
    {
        void LogOut();
        /// <summary>
        /// The delegates receive a Guid and a string.
        /// </summary>
        Task<bool> LogInAsync(Func<bool> noAccessTokenFunc, Func<Guid, string, bool> accessTokenFunc);
        void InitBimPlus(string tempFullPath);
        Task<Guid> AccessTokenIdAsync();
        string ApiUrl();
        bool IsLogOut();
        void WriteAccessToken(ApplicationShareAccessToken accessToken);
    }

    public interface IAccessTokenHelpInfo
    {
        Task<bool> IsAccessTokenValidAsync();
    }
}
