/*
 * Builds the identity service's authorization URI, exchanges an authorization code or refresh
 * token for tokens, and stores the tokens in shared app state. GetAuthUri serializes the client id
 * and a scope into the URI's data parameter. IsAuthSuccess matches a redirect URI against a
 * template built from ServiceUri to extract the code. AuthorizeAsync sends that code through
 * CreateRequest and GetTokenAsync, writes both tokens into IAppState, and persists the state
 * through IAppEnvironment. GetAccessToken returns whatever was last stored, and Authorize and
 * GetToken block on their async counterparts.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Models;
using Newtonsoft.Json;

namespace Client.Standalone.DataProviders.Portable.Classes
{
	public class OAuth2Provider : IOAuth2Provider, IOAuthAuthorizationProvider
	{
		
		public string IdServiceUri => _appSettings.IdServiceUri;

		public string ServiceUri => _appSettings.ServiceUri;

		private readonly IRestApi _restApiClient;
		private readonly IAppState _appState;
		private readonly IAppEnvironment _appEnvironment;
		private readonly IAppSettings _appSettings;


		public OAuth2Provider(IRestApi restApiClient, IAppState appState, IAppEnvironment appEnvironment, IAppSettings appSettings)
		{
			_appSettings = appSettings;
			_restApiClient = restApiClient;
			_appState = appState;
			_appEnvironment = appEnvironment;
		}

		public OAuth2Scope CreateDefaultScope()
		{
			return new OAuth2Scope()
			{
				Id = new[] { "main", "accounts" },
				Distribution = new[] { "main" },
				Storage = new[] { "main" }
			};
		}


		public string GetAuthUri(OAuth2Scope scope)
		{
			// The client id and scope become a single JSON string, which fills the {data}
			// placeholder through UriHelper.ParamsUri.
			var data = new { cid = ClientId, scope = scope };
			string jsonData = JsonConvert.SerializeObject(data);
			// TrimEnd keeps exactly one slash before "oauth" whether or not the configured base
			// URI ends with '/'.
			var authFormatUri = IdServiceUri.TrimEnd('/') + "/oauth?data={data}";
			return UriHelper.ParamsUri(authFormatUri, new { data = jsonData });
		}

		public string GetAuthUri()
		{
			var scope = CreateDefaultScope();
			return GetAuthUri(scope);
		}

		public OAuth2TokenRequest CreateRequest(string code, string refreshToken = null)
		{
			return new OAuth2TokenRequest()
			{
				ClientId = ClientId,
				ClientSecret = ClientSecret,
				GrantType = refreshToken != null ? "refreshToken" : "code",
				RefreshToken = refreshToken,
				Code = code,
			};
		}

		public async Task<OAuth2TokenResponse> GetTokenAsync(string code, string refreshToken = null)
		{
			var uri = IdServiceUri.TrimEnd('/') + "/oauth/token";
			var request = CreateRequest(code, refreshToken);
			return await _restApiClient.Post<OAuth2TokenResponse>(uri, request);
		}

		public async Task AuthorizeAsync(string code)
		{
			var tokenResponse = await GetTokenAsync(code);
			// Both tokens are assigned before SaveState, so the saved state includes them.
			// GetAccessToken reads this same field.
			_appState.AccessToken = tokenResponse.Token;
			_appState.RefreshToken = tokenResponse.RefreshToken;
			_appEnvironment.SaveState(_appState);
		}

		public Task<string> GetAccessToken()
		{
			return Task.FromResult(_appState.AccessToken);
		}

		public void Authorize(string code)
		{
			AuthorizeAsync(code).Wait();
		}
		
		public OAuth2TokenResponse GetToken(string code, string refreshToken = null)
		{
			return GetTokenAsync(code, refreshToken).Result;
		}

		/// <summary>
		/// Virtual so a subclass can supply its own client credentials. ClientId goes into the auth
		/// URI and into every token request, and ClientSecret goes into every token request.
		/// </summary>
		public virtual string ClientId
		{
			get
			{
				return "1";
			}
		}

		public virtual string ClientSecret
		{
			get
			{
				return "secret";
			}
		}
		
		public AuthSuccessResult IsAuthSuccess(string uri)
		{
			// The template needs a named group "code". When nothing matches, Success is false and
			// Code is left unset.
			var regex = string.Format(RegexHelper.SuccessAuthRegexTemplate, ServiceUri);
			var match = Regex.Match(uri, regex);
			var result = new AuthSuccessResult();
			result.Success = match.Success;
			if (match.Success)
			{
				result.Code = match.Groups["code"].Value;
			}
			return result;
		}
	}
}
