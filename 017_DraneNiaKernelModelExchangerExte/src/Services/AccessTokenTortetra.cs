/*
 * Reads and writes a shared BimPlus access token and checks it against the server. On first use
 * the instance boots its own container with ModelExchangerExtensionIntegrationModule. It caches
 * the resolved IAccessTokenService and IBimPlusHttpClientLight in fields, so later calls reuse
 * them. Each public query reads the stored token afresh through the access token service, and the
 * async members add a validity check through the HTTP client.
 */
using DraneNia.Kernel.Common.Contracts.AccessToken;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Models.AccessToken;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using System;
using System.Threading.Tasks;

namespace DraneNia.Kernel.ModelExchangerExtension.Integration.Services
{
	public class AccessTokenTortetra : IAccessTokenTortetra, IAccessTokenHelpInfo
	{
		private BootstrapperBase bootstrapper = null;
		IAccessTokenService accessTokenService = null;
		private IBimPlusHttpClientLight bimPlusHttpClientLight = null;

		public void InitBimPlus(string tempFullPath)
		{
			// The first call on a new instance also boots the container; the directory becomes
			// tempFullPath combined with "BimExchange".
			AccessTokenServiceProxy().WorkingDirectory = System.IO.Path.Combine(tempFullPath, "BimExchange");
		}

		public async Task<Guid> AccessTokenIdAsync()
		{
			ApplicationShareAccessToken accessToken = AccessTokenServiceProxy().Read();
			if (accessToken == null)
			{
				// Guid.Empty stands for no usable token: none stored, rejected by the server, or
				// marked logged out.
				return Guid.Empty;
			}

			bool isValid = await BimPlusHttpClientLightProxy().IsTokenValidNoExceptionAsync(new BimPlusClientLightConnection(accessToken.ApiUrl, accessToken.AccessToken));
			if (isValid && !accessToken.IsLogOut)
			{
				// The stored token string must parse as a Guid, since new Guid throws
				// FormatException otherwise.
				return new Guid(accessToken.AccessToken);
			}

			return Guid.Empty;
		}

		public string ApiUrl()
		{
			ApplicationShareAccessToken accessToken = AccessTokenServiceProxy().Read();
			// No stored token yields an empty string rather than null.
			return accessToken?.ApiUrl ?? string.Empty;
		}

		public bool IsLogOut()
		{
			ApplicationShareAccessToken accessToken = AccessTokenServiceProxy().Read();
			return accessToken?.IsLogOut ?? false;
		}

		public void WriteAccessToken(ApplicationShareAccessToken accessToken)
		{
			WriteAccessTokenInternal(accessToken);
		}

		public async Task<bool> LogInAsync(Func<bool> noAccessTokenFunc, Func<Guid, string, bool> accessTokenFunc)
		{
			ApplicationShareAccessToken accessToken = AccessTokenServiceProxy().Read();
			if (accessToken == null)
			{
				// Without a stored token neither callback runs and the result is false.
				return false;
			}

			bool isOk = false;
			bool isValid = await BimPlusHttpClientLightProxy().IsTokenValidNoExceptionAsync(new BimPlusClientLightConnection(accessToken.ApiUrl, accessToken.AccessToken));
			// A valid token with IsLogOut false and a non-blank string calls accessTokenFunc with
			// the parsed Guid and ApiUrl; any other case calls noAccessTokenFunc, and a null
			// callback gives false.
			if (isValid && !accessToken.IsLogOut && !string.IsNullOrWhiteSpace(accessToken.AccessToken))
			{
				isOk = accessTokenFunc?.Invoke(new Guid(accessToken.AccessToken), accessToken.ApiUrl) ?? false;
			}
			else
			{
				isOk = noAccessTokenFunc?.Invoke() ?? false;
			}

			return isOk;
		}

		public void LogOut()
		{
			// Creates an empty token if none is stored, so after LogOut IsLogOut returns true and
			// AccessTokenIdAsync returns Guid.Empty.
			ApplicationShareAccessToken accessToken = AccessTokenServiceProxy().Read() ?? new ApplicationShareAccessToken();
			accessToken.IsLogOut = true;
			accessToken.AccessToken = string.Empty;
			WriteAccessTokenInternal(accessToken);
		}

		public async Task<bool> IsAccessTokenValidAsync()
		{
			ApplicationShareAccessToken accessToken = AccessTokenServiceProxy().Read();
			if (accessToken == null)
			{
				return await Task.FromResult(false);
			}

			// Only the server check decides here; IsLogOut is not consulted, unlike in
			// AccessTokenIdAsync and LogInAsync.
			bool isValid = await BimPlusHttpClientLightProxy().IsTokenValidNoExceptionAsync(new BimPlusClientLightConnection(accessToken.ApiUrl, accessToken.AccessToken));
			return isValid;
		}

		private void WriteAccessTokenInternal(ApplicationShareAccessToken token)
		{
			AccessTokenServiceProxy().Write(token);
		}

		private BootstrapperBase BootstrapperBaseProxy()
		{
			// Created once per instance, and its container is separate from the one IntegratorBase
			// boots.
			if (bootstrapper == null)
			{
				bootstrapper = new BootstrapperBase();
				bootstrapper.Boostrapp<ModelExchangerExtensionIntegrationModule>(null);
			}

			return bootstrapper;
		}

		private IAccessTokenService AccessTokenServiceProxy()
		{
			if (accessTokenService == null)
			{
				accessTokenService = ((IInversionOfControlResolverConector)BootstrapperBaseProxy().Container).Resolve<IAccessTokenService>();
			}

			return accessTokenService;
		}

		private IBimPlusHttpClientLight BimPlusHttpClientLightProxy()
		{
			if (bimPlusHttpClientLight == null)
			{
				bimPlusHttpClientLight = ((IInversionOfControlResolverConector)BootstrapperBaseProxy().Container).Resolve<IBimPlusHttpClientLight>();
			}

			return bimPlusHttpClientLight;
		}
	}
}
