/*
 * Builds EWS ExchangeService instances. CreateConnection picks authentication from the connection.
 * A non-empty ClientId means Office 365 OAuth, with scopes derived from autodiscover or the server
 * address and the token fetched through IOAuthLogon. An empty ClientId and TenantId means
 * on-premises, using either the current Windows login or a NetworkCredential, and any other
 * combination is rejected. The endpoint then comes from autodiscover on the email address or from
 * the server URL. RefreshTokenAndConnect handles only cloud: it tries a cached token first and
 * falls back to a sign-in that must return the same user.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Identity.Client;
using Newtonsoft.Json.Linq;

namespace UiPath.Mail
{
    internal class ExchangeServiceFactory : IExchangeServiceFactory
    {
        /// <summary>
        /// Used by GetTimeout whenever TimeoutMS is zero or negative.
        /// </summary>
        private const int DefaultTimeoutMs = 30_000;
        private const string DefaultOffice365Address = "https://outlook.office365.com";

        /// <summary>
        /// Appended by GetServerUrlOrThrow when the server address has no path beyond "/".
        /// </summary>
        private const string ServiceAddressEnd =
            "/ews/exchange.asmx";

        private readonly string DefaultEWSOffice365Address = "https://outlook.office365.com/ews/exchange.asmx";
        /// <summary>
        /// {0} is filled with the autodiscover email address; the JSON reply's Url field is read by
        /// CalculateScopes.
        /// </summary>
        private readonly string AutoDiscoverTemplate = "https://outlook.office365.com/autodiscover/autodiscover.json/v1.0/{0}?Protocol=Autodiscoverv1";

        private readonly IOAuthLogon _logonService;

        internal ExchangeServiceFactory() : this(new Exchange365LogonService())
        {
        }

        internal ExchangeServiceFactory(IOAuthLogon logonService)
        {
            _logonService = logonService;
        }

        /// <summary>
        /// No scopes are set on the options built here, so the token is requested with the default
        /// scope in OAuthDataOptions.
        /// </summary>
        public async Task<ExchangeService> RefreshTokenAndConnect(ExchangeConnection exchangeConnection)
        {
            if (!UseCloudAuthentication(exchangeConnection))
            {
                throw new NotImplementedException("Only cloud is supported");
            }

            var credentials = await RefreshTokenOrObtainANewOne(exchangeConnection);

            var exchangeService = new ExchangeService(exchangeConnection.ExchangeVersion)
            {
                Timeout = GetTimeout(exchangeConnection),
                Credentials = credentials,
                Url = GetServerUrlOrThrow(exchangeConnection)
            };

            return exchangeService;
        }

        public async Task<ExchangeService> CreateConnection(ExchangeConnection exchangeConnection)
        {
            // Stays null when the current Windows login is used; the flag below switches the
            // service to default credentials instead.
            ExchangeCredentials credentials = null;
            var useDefaultCredentials = false;

            if (UseCloudAuthentication(exchangeConnection))
            {
                var scopes = await CalculateScopes(exchangeConnection);
                credentials = await GetOffice365ExchangeService(exchangeConnection, scopes);
            }
            else if (UseLocalAuthentication(exchangeConnection))
            {
                if (UseCurrentLogin(exchangeConnection))
                {
                    useDefaultCredentials = true;
                }
                else
                {
                    credentials = GetLocalExchangeService(exchangeConnection);
                }
            }
            else
            {
                // Reached when ClientId is empty but TenantId is set.
                throw new ArgumentException(Properties.UiPath_Mail.CreateConnectionInvalidTenantClientConfiguration);
            }

            var service = new ExchangeService(exchangeConnection.ExchangeVersion)
            {
                Timeout = GetTimeout(exchangeConnection),
            };
            
            if (useDefaultCredentials)
            {
                service.UseDefaultCredentials = true;
            }
            else
            {
                service.Credentials = credentials;
            }

            // An autodiscover email takes precedence over ServerAddress, which is then ignored.
            if (!string.IsNullOrWhiteSpace(exchangeConnection.EmailAutodiscover))
            {
                try
                {
                    // The callback accepts only absolute https redirection URLs. Any autodiscover
                    // failure is traced in full and rethrown as ExchangeException carrying only
                    // its message.
                    service.AutodiscoverUrl(exchangeConnection.EmailAutodiscover, IsHttpsRedirectionUrl);
                }
                catch (Exception e)
                {
                    Trace.TraceWarning(e.ToString());
                    throw new ExchangeException(e.Message);
                }
            }
            else
            {
                service.Url = GetServerUrlOrThrow(exchangeConnection);
            }

            return service;
        }

        private async Task<IEnumerable<string>> CalculateScopes(ExchangeConnection exchangeConnection)
        {
            var uri = new Uri(DefaultEWSOffice365Address);
            if (!string.IsNullOrWhiteSpace(exchangeConnection.EmailAutodiscover))
            {
                using (var webClient = new HttpClient { BaseAddress = new Uri(DefaultOffice365Address) })
                {
                    webClient.DefaultRequestHeaders.Accept.Add(
                        new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    webClient.DefaultRequestHeaders.Add("User-Agent", "UiPath Mail Activity");

                    var service = string.Format(AutoDiscoverTemplate, exchangeConnection.EmailAutodiscover);

                    var request = new HttpRequestMessage(HttpMethod.Get, service);
                    var response = await webClient.SendAsync(request);
                    // A non-success status throws here. This runs outside
                    // GetOffice365ExchangeService's try, so the error leaves CreateConnection
                    // unwrapped.
                    response.EnsureSuccessStatusCode();
                    dynamic json = JObject.Parse(await response.Content.ReadAsStringAsync());
                    // Read dynamically; a reply without a string Url field fails at run time.
                    uri = new Uri(json.Url.Value);
                }
            }
            else if (!string.IsNullOrEmpty(exchangeConnection.ServerAddress))
            {
                uri = new Uri(exchangeConnection.ServerAddress);
            }

            return new[] { $"{uri.Scheme}://{uri.Host}/EWS.AccessAsUser.All" };
        }

        private static bool IsHttpsRedirectionUrl(string redirectionUrl)
        {
            return Uri.TryCreate(redirectionUrl, UriKind.Absolute, out var redirectionUri)
                   && redirectionUri.Scheme == Uri.UriSchemeHttps;
        }

        /// <summary>
        /// ClientId alone selects cloud; TenantId is optional for it.
        /// </summary>
        private static bool UseCloudAuthentication(ExchangeConnection exchangeConnection)
        {
            return !string.IsNullOrEmpty(exchangeConnection.ClientId);
        }

        private static bool UseLocalAuthentication(ExchangeConnection exchangeConnection)
        {
            return string.IsNullOrEmpty(exchangeConnection.ClientId)
                   && string.IsNullOrEmpty(exchangeConnection.TenantId);
        }

        /// <summary>
        /// The current login is used only when user, password, domain and secure password are all
        /// empty.
        /// </summary>
        private static bool UseCurrentLogin(ExchangeConnection exchangeConnection)
        {
            return string.IsNullOrEmpty(exchangeConnection.User)
                   && string.IsNullOrEmpty(exchangeConnection.Password)
                   && string.IsNullOrEmpty(exchangeConnection.Domain)
                   && (exchangeConnection.SecurePassword == null || exchangeConnection.SecurePassword?.Length <= 0);
        }

        private Uri GetServerUrlOrThrow(ExchangeConnection exchangeConnection)
        {
            var serverUrl = exchangeConnection.ServerAddress;
            if (string.IsNullOrWhiteSpace(serverUrl))
            {
                if (UseCloudAuthentication(exchangeConnection))
                {
                    serverUrl = DefaultEWSOffice365Address;
                }
                else
                {
                    throw new ArgumentException(Properties.UiPath_Mail.ServerAddressMissing);
                }
            }

            var uri = new Uri(serverUrl.Trim());
            if (string.IsNullOrEmpty(uri.PathAndQuery) || uri.PathAndQuery == "/")
            {
                // Because the relative part starts with "/", it replaces the path of the base URI.
                uri = new Uri(uri, ServiceAddressEnd);
            }

            return uri;
        }

        /// <summary>
        /// MSAL errors are traced and rethrown unchanged; any other failure is traced and wrapped
        /// in ExchangeException.
        /// </summary>
        private async Task<ExchangeCredentials> GetOffice365ExchangeService(ExchangeConnection exchangeConnection, IEnumerable<string> scopes)
        {
            try
            {
                var oauth = new OAuthDataOptions
                {
                    ApplicationId = exchangeConnection.ClientId,
                    TenantId = exchangeConnection.TenantId,
                    UserName = exchangeConnection.User,
                    Mode = exchangeConnection.AuthenticationMode,
                    Password = exchangeConnection.SecurePassword,
                    Scopes = scopes
                };
        
                var token = await _logonService.GetTokenAsync(oauth);
                return _logonService.GetCredentials(token);
            }
            catch (MsalException me)
            {
                Trace.TraceError(me.ToString());
                throw;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                throw new ExchangeException(ex);
            }
        }

        /// <summary>
        /// Tries a cached token first. If MSAL needs user interaction, the method signs in through
        /// the configured mode, checks that the same user came back, and then reads the token
        /// silently from the cache that sign-in filled.
        /// </summary>
        private async Task<ExchangeCredentials> RefreshTokenOrObtainANewOne(ExchangeConnection exchangeConnection)
        {
            try
            {
                var oauth = new OAuthDataOptions
                {
                    ApplicationId = exchangeConnection.ClientId,
                    TenantId = exchangeConnection.TenantId,
                    UserName = exchangeConnection.User,
                    Mode = exchangeConnection.AuthenticationMode,
                    Password = exchangeConnection.SecurePassword
                };

                string token;
                try
                {
                    token = await _logonService.GetTokenSilent(oauth);
                }
                catch (MsalUiRequiredException mre)
                {
                    Trace.TraceInformation(mre.Message);
                    // A positive TimeoutMS rules out the sign-in fallback altogether.
                    if (exchangeConnection.TimeoutMS > 0)
                    {
                        throw new NotImplementedException("Timeout not implemented");
                    }

                    var newUserSigned = await _logonService.AuthenticateAsync(oauth);
                    // Exact, case-sensitive comparison. A cancelled sign-in returns null, which
                    // fails this check unless User is also null.
                    if (newUserSigned != oauth.UserName)
                    {
                        throw new ExchangeException(String.Format(
                            Properties.UiPath_Mail.AuthenticationWrongUserExceptionMessage,
                            exchangeConnection.User));
                    }
                    
                    token = await _logonService.GetTokenSilent(oauth).ConfigureAwait(false);
                }

                return _logonService.GetCredentials(token);
            }
            catch (TimeoutException te)
            {
                Trace.TraceError(te.ToString());
                throw;
            }
            catch (MsalException me)
            {
                Trace.TraceError(me.ToString());
                throw;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                throw new ExchangeException(ex);
            }
        }

        private ExchangeCredentials GetLocalExchangeService(ExchangeConnection connection)
        {
            // A non-empty SecureString wins over the plain Password.
            if (connection.SecurePassword?.Length > 0)
            {
                return new NetworkCredential(connection.User, connection.SecurePassword, connection.Domain);
            }

            return new NetworkCredential(connection.User, connection.Password, connection.Domain);
        }

        private static int GetTimeout(ExchangeConnection connection)
        {
            if (connection.TimeoutMS > 0)
            {
                return connection.TimeoutMS;
            }

            return DefaultTimeoutMs;
        }
    }
}
