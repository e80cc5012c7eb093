/*
 * Wraps a Google user credential obtained through the web authorization broker, so that the
 * sign-in request carries the caller's address as a login hint and a chosen prompt mode. The
 * constructor is private, so CreateAsync is the only way to get an instance. It runs
 * InitializeAsync, which checks the token store, authorizes and forces a refresh before returning,
 * so _userCredential is set by the time the task completes. Tokens are stored under the user name,
 * optionally followed by a SHA-256 hex digest of the client id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Http;
using Google.Apis.Util.Store;

namespace UiPath.Mail.Google.OAuth2
{
    /// <summary>
    /// Proxy class for Google.Apis.Auth.OAuth2.UserCredential, uses better login_hint feature.
    /// </summary>
    /// <remarks>
    /// Original code can be found at https://github.com/googleapis/google-api-dotnet-client/blob/7eb56ca949d08db3ccc25b27aa9a9e4b5e083161/Src/GoogleApis.Auth/OAuth2/UserCredential.cs,
    /// with IAM exception from https://github.com/googleapis/google-api-dotnet-client/blob/7eb56ca/Src/GoogleApis.Auth/OAuth2/DefaultCredentialProvider.cs#L167.
    /// Proxied is the public constructor, and login_hint parameter is added.
    /// </remarks>
    public class UserCredentialProxy : ICredential, IConfigurableHttpClientInitializer, ITokenAccess
    {
        /// <summary>
        /// Starting prompt, which shows the account chooser. InitializeAsync replaces it when a
        /// stored token already covers the requested scopes.
        /// </summary>
        private const string DefaultPrompt = "select_account";
        private readonly ClientSecrets _clientSecrets;
        private readonly string _user;
        private readonly string[] _scopes;
        private readonly bool _useClientIdInStoreKey;

        private readonly GoogleAuthorizationCodeFlow.Initializer _flowInitializer;
        private readonly IDataStore _dataStore;

        public static async Task<UserCredentialProxy> CreateAsync(Initializer initializer, CancellationToken cancellationToken = default)
        {
            var result = new UserCredentialProxy(initializer);
            return await result.InitializeAsync(cancellationToken);
        }

        public void Initialize(ConfigurableHttpClient httpClient)
        {
            // Delegates to the wrapped credential, so configured HTTP clients get its token
            // handling.
            _userCredential.Initialize(httpClient);
        }

        public Task<string> GetAccessTokenForRequestAsync(string authUri = null, CancellationToken cancellationToken = default)
        {
            return ((ITokenAccess)_userCredential).GetAccessTokenForRequestAsync(authUri, cancellationToken);
        }

        private UserCredentialProxy(Initializer initializer)
        {
            _clientSecrets = new ClientSecrets
            {
                ClientId = initializer.ClientId,
                ClientSecret = initializer.ClientSecret
            };
            // A null user becomes the empty string, so the store key is never null. With
            // UseClientIdInStoreKey set, the key is then just the client-id digest.
            _user = initializer.User ?? "";
            _useClientIdInStoreKey = initializer.UseClientIdInStoreKey;
            _dataStore = initializer.DataStore;
            _scopes = initializer.Scopes;

            // InitializeAsync changes Prompt on this same object before each authorization, so the
            // flow always sees the latest mode.
            _flowInitializer = new GoogleAuthorizationCodeFlow.Initializer
            {
                ClientSecrets = _clientSecrets,
                Prompt = DefaultPrompt,
                LoginHint = initializer.EmailAddress,
                IncludeGrantedScopes = initializer.IncrementalAuthentication
            };
        }

        private async Task<UserCredentialProxy> InitializeAsync(CancellationToken cancellationToken = default)
        {
            var token = await _dataStore.GetAsync<TokenResponse>(_tokenUserIdentifier);
            if (token != null)
            {
                // Stored scopes are space-separated. If they match the requested set in any order,
                // prompt "none" lets authorization proceed without user interaction. Otherwise the
                // token is deleted, so fresh consent covers the new scope set.
                if (ScopesEqual(token.Scope.Split(' ').ToList(), _scopes.ToList()))
                {
                    _flowInitializer.Prompt = "none";
                }
                else
                {
                    await _dataStore.DeleteAsync<TokenResponse>(_tokenUserIdentifier);
                }
            }

            _userCredential = await GoogleWebAuthorizationBroker.AuthorizeAsync(
                _flowInitializer,
                _scopes,
                _tokenUserIdentifier,
                cancellationToken,
                _dataStore
            );

            try
            {
                // Forcing a refresh shows whether the stored refresh token still works. A rejected
                // token surfaces here as TokenResponseException.
                await _userCredential.RefreshTokenAsync(cancellationToken);
            }
            catch (TokenResponseException)
            {
                // Clearing the prompt and deleting the stored token leaves the broker with nothing
                // to reuse, so it runs a new authorization.
                _flowInitializer.Prompt = null;
                await _dataStore.DeleteAsync<TokenResponse>(_tokenUserIdentifier);
                _userCredential = await GoogleWebAuthorizationBroker.AuthorizeAsync(
                    _flowInitializer,
                    _scopes,
                    _tokenUserIdentifier,
                    cancellationToken,
                    _dataStore
                );
            }
            catch (Exception ex)
            {
                // Any other failure is traced and rethrown unchanged.
                Trace.TraceError(ex.Message);
                throw;
            }

            return this;
        }

        /// <summary>
        /// Both lists are sorted in place, which is why callers pass ToList copies. For example,
        /// [b, a] equals [a, b], but duplicates count, so [a, a] differs from [a].
        /// </summary>
        private static bool ScopesEqual(List<string> scopes1, List<string> scopes2)
        {
            if (scopes1 == null) throw new ArgumentNullException(nameof(scopes1));
            if (scopes2 == null) throw new ArgumentNullException(nameof(scopes2));

            scopes1.Sort();
            scopes2.Sort();
            if (scopes1.SequenceEqual(scopes2))
            {
                return true;
            }

            return false;
        }

        private static byte[] GetHash(string inputString)
        {
            using (HashAlgorithm algorithm = SHA256.Create())
            {
                return algorithm.ComputeHash(Encoding.UTF8.GetBytes(inputString));
            }
        }

        /// <summary>
        /// Writes two uppercase hex digits per byte, which gives 64 characters for a SHA-256
        /// digest.
        /// </summary>
        private static string GetHashString(string inputString)
        {
            var sb = new StringBuilder();
            foreach (byte b in GetHash(inputString))
                sb.Append(b.ToString("X2"));

            return sb.ToString();
        }

        private UserCredential _userCredential { get; set; }

        private string _tokenUserIdentifier
        {
            // For user "u" with the flag set, the key is "u" followed by the 64-character digest
            // of the client id. Tokens of different client ids for the same user therefore land
            // under different keys.
            get { return _useClientIdInStoreKey ? _user + GetHashString(_clientSecrets.ClientId) : _user; }
        }

        /// <summary>
        /// Input for CreateAsync. Equality covers every field except DataStore and
        /// IncrementalAuthentication.
        /// </summary>
        public class Initializer
        {
            public string ClientId { get; set; }

            public string ClientSecret { get; set; }

            /// <summary>User is used as a key for token store</summary>
            public string User { get; set; }

            public string[] Scopes { get; set; }

            public IDataStore DataStore { get; set; }
            /// <summary>
            /// Passed to the flow as IncludeGrantedScopes. Null leaves the flow's default in place.
            /// </summary>
            public bool? IncrementalAuthentication { get; set; }

            public string EmailAddress { get; set; }

            /// <summary>
            /// Defaults to true, so the store key includes the client-id digest unless this is
            /// turned off.
            /// </summary>
            public bool UseClientIdInStoreKey { get; set; } = true;

            public override bool Equals(object obj)
            {
                if (!(obj is Initializer other))
                {
                    return false;
                }

                // Scopes compare as sets in any order, using copies so neither instance's array is
                // reordered. Scopes must be non-null on both sides.
                return ClientId == other.ClientId && ClientSecret == other.ClientSecret && EmailAddress == other.EmailAddress && User == other.User && UseClientIdInStoreKey == other.UseClientIdInStoreKey && ScopesEqual(Scopes.ToList(), other.Scopes.ToList());
            }

            /// <summary>
            /// ClientId, ClientSecret, User and Scopes must be non-null here. Only EmailAddress is
            /// null-checked.
            /// </summary>
            public override int GetHashCode()
            {
                // Scopes are hashed in sorted order, as Equals compares them.
                return ClientId.GetHashCode() ^ ClientSecret.GetHashCode() ^ (EmailAddress == null ? 0 : EmailAddress.GetHashCode()) ^ User.GetHashCode() ^ string.Join(" ", Scopes.OrderBy(s => s)).GetHashCode() ^ UseClientIdInStoreKey.GetHashCode();
            }
        }
    }
}
