/*
 * Signs the current user in to the store's web service and tracks whether that session still
 * holds. The user name comes from app state and the password from the credentials provider;
 * AuthorizeOnSite posts both as JSON through a client whose handler stores response cookies.
 * IsAuthorizedOnSite then inspects that same cookie container, so it becomes true only after a
 * sign-in call whose reply set an unexpired cookie for the sign-in address.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Client.DataProviders.Portable.Interfaces;

using Newtonsoft.Json;

using Portable.Localization;

using ErrorCodes = Portable.Localization.ErrorCodes;

namespace Client.DataProviders.Portable.Classes
{
	public class SiteAuthorizationProvider : ISiteAuthorizationProvider
	{
		protected readonly string AuthUrl;
		protected readonly Uri AuthUri;

		private readonly IUserCredentialsProvider _userCredentialsProvider;
		private readonly IAppState _appState;

		private readonly HttpClientHandler _httpClientHandler;
		private readonly HttpClient _httpClient;
		public CookieContainer CookieContainer { get { return _httpClientHandler.CookieContainer; } }

		protected Cookie GetSiteCookie()
		{
			// Takes the first cookie the container would send to the sign-in address, or null when
			// none match.
			return CookieContainer.GetCookies(AuthUri).Cast<Cookie>().FirstOrDefault();
		}

		public SiteAuthorizationProvider(IUserCredentialsProvider userCredentialsProvider, IAppState appState, IAppSettings appSettings)
		{
			AuthUrl = appSettings.SiteAuthUri;
			AuthUri = new Uri(AuthUrl);
			_userCredentialsProvider = userCredentialsProvider;
			_appState = appState;

			// With UseCookies and a container of its own, this handler stores the cookies from
			// every response and sends them with later requests through this client, which
			// IsAuthorizedOnSite relies on.
			_httpClientHandler = new HttpClientHandler
			{
				CookieContainer = new CookieContainer(),
				UseCookies = true,
			};

			_httpClient = new HttpClient(_httpClientHandler);
		}

		public UserCredentials GetCurrentUserCredentials()
		{
			var userName = _appState.CurrentUserName;
			if (!string.IsNullOrEmpty(userName))
				return _userCredentialsProvider.GetCredentials(userName);

			// A null or empty current user name leaves nothing to look up, so sign-in is refused
			// with an access-denied error.
			throw new AccessDeniedException(ErrorCodes.SiteAuthorizationFailedAccessDenied);
		}

		public bool IsAuthorizedOnSite
		{
			get
			{
				// An empty container needs no lookup; a non-empty one may still hold only cookies
				// for other addresses, in which case GetSiteCookie returns null.
				if (CookieContainer.Count > 0)
				{
					var siteCookie = GetSiteCookie();
					return siteCookie != null && !siteCookie.Expired;
				}

				return false;
			}
		}

		public virtual async Task AuthorizeOnSite()
		{
			// An access-denied exception thrown here ends the call before any request is sent.
			var credentials = GetCurrentUserCredentials();

			// The anonymous object serializes to a JSON body with "username" and "password"
			// properties.
			var data = new { username = credentials.UserName, password = credentials.Password };
			var jsonData = JsonConvert.SerializeObject(data);

			var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
			await _httpClient.PostAsync(AuthUrl, content);
		}

		/// <summary>
		/// JsonProperty maps the JSON fields "result" and "message" onto these properties.
		/// </summary>
		public class SiteAuthResponse
		{
			[JsonProperty("result")]
			public string Result { get; set; }

			[JsonProperty("message")]
			public string Message { get; set; }
		}
	}
}
