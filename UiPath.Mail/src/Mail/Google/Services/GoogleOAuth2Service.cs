using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Util.Store;
using Newtonsoft.Json.Linq;
using UiPath.Mail.Contracts;
using UiPath.Mail.Google.Contracts;
using UiPath.Mail.Google.Models;
using UiPath.Mail.Google.OAuth2;

namespace UiPath.Mail.Google.Services
{
    /// <summary>
    /// Google sign-in. The interactive OAuth2 sign-in keeps its tokens under the connection's
    /// UserId and stores the signed-in account under the same key in the account store; a service
    /// account signs in from its key file.
    /// </summary>
    internal class GoogleOAuth2Service : IGoogleOAuth2Service
    {
        /// <summary>Full mail access, and the address of the account that signs in.</summary>
        public static readonly string[] DefaultScopes = { "https://mail.google.com/", "https://www.googleapis.com/auth/userinfo.email" };

        private const string UserInfoUri = "https://openidconnect.googleapis.com/v1/userinfo";
        private static readonly HttpClient SharedClient = new HttpClient();

        private readonly IAccountStore<GoogleAccount> _accountStore;
        private readonly IDataStore _tokenStore;

        public GoogleOAuth2Service(IAccountStore<GoogleAccount> accountStore)
            : this(accountStore, new FileDataStore(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DataStore.Mail", "Google"), true))
        {
        }

        internal GoogleOAuth2Service(IAccountStore<GoogleAccount> accountStore, IDataStore tokenStore)
        {
            _accountStore = accountStore;
            _tokenStore = tokenStore;
        }

        /// <summary>
        /// Signs in through the browser (or silently with stored tokens), then stores the account
        /// under data.UserId. An app without a client ID stands for a built-in application, which
        /// this program does not hold.
        /// </summary>
        public async Task<ICredential> AuthenticateAsync(OAuth2ConnectionData data, CancellationToken cancellationToken = default, int timeoutMs = 60_000)
        {
            var appData = data.OAuth2AppData;
            if (string.IsNullOrEmpty(appData?.ClientId))
            {
                throw new InvalidOperationException("No built-in Google application is configured; sign in with a custom application (client ID and secret).");
            }

            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                timeout.CancelAfter(timeoutMs);
                var credential = await UserCredentialProxy.CreateAsync(new UserCredentialProxy.Initializer
                {
                    ClientId = appData.ClientId,
                    ClientSecret = appData.ClientSecret,
                    User = data.UserId,
                    Scopes = (data.Scopes ?? DefaultScopes).Union(DefaultScopes.Skip(1)).ToArray(),
                    DataStore = _tokenStore,
                    EmailAddress = data.EmailAddress
                }, timeout.Token);

                var email = await GetEmailAsync(credential, timeout.Token);
                await _accountStore.AddAccountAsync(new GoogleAccount(data.UserId, email, email, appData.ClientId, appData.ClientSecret));
                return credential;
            }
        }

        /// <summary>
        /// A service account from its key file: a JSON key, or a .p12 key opened with the password.
        /// With an email address the account acts for that user.
        /// </summary>
        public ICredential Authenticate(SacConnectionData data)
        {
            if (string.Equals(Path.GetExtension(data.KeyPath), ".json", StringComparison.OrdinalIgnoreCase))
            {
                var credential = CredentialFactory.FromFile<ServiceAccountCredential>(data.KeyPath).ToGoogleCredential().CreateScoped(data.Scopes);
                return string.IsNullOrEmpty(data.EmailAddress) ? credential : credential.CreateWithUser(data.EmailAddress);
            }

            var certificate = X509CertificateLoader.LoadPkcs12FromFile(data.KeyPath, data.Password, X509KeyStorageFlags.Exportable);
            return new ServiceAccountCredential(new ServiceAccountCredential.Initializer(data.ServiceAccountEmail)
            {
                Scopes = data.Scopes,
                User = data.EmailAddress
            }.FromCertificate(certificate));
        }

        private static async Task<string> GetEmailAsync(ITokenAccess credential, CancellationToken cancellationToken)
        {
            var token = await credential.GetAccessTokenForRequestAsync(UserInfoUri, cancellationToken);
            using (var request = new HttpRequestMessage(HttpMethod.Get, UserInfoUri))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                using (var response = await SharedClient.SendAsync(request, cancellationToken))
                {
                    response.EnsureSuccessStatusCode();
                    return (string)JObject.Parse(await response.Content.ReadAsStringAsync(cancellationToken))["email"];
                }
            }
        }
    }
}
