using Microsoft.Graph;
using Microsoft.Identity.Client;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using UiPath.MicrosoftOffice365.Enums;
using UiPath.MicrosoftOffice365.Models;
using UiPath.MicrosoftOffice365.Helpers;
using UiPath.MicrosoftOffice365.Properties;

namespace UiPath.MicrosoftOffice365
{
    /// <summary>
    /// Factory whose constructor starts sign-in in the background; callers must await
    /// Initialization before reading GraphClient, which stays null until then.
    /// </summary>
    public class MicrosoftClientServiceFactory: IAsyncInitialization
    {
        public GraphServiceClient GraphClient;
        private PublicClientApplication _app;
        private const string GeneralAuthority = "https://login.microsoftonline.com/common/v2.0";
        private string _userToken;
        private DateTimeOffset _expiration;

        /// <summary>
        /// This constructor creates the GraphServiceClient and should NEVER be instantiated directly
        /// The Factory needs to be created asynchronously
        /// Each type of authentication provider should be created here
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="graphModel"></param>
        /// <param name="scopes"></param>
        /// <param name="authenticationType"></param>
        public MicrosoftClientServiceFactory(string applicationId, GraphModel graphModel, AuthenticationType authenticationType, string[] scopes, int? timeout = null)
        {
            // Create a future instance
            Initialization = InitializeAsync(applicationId, graphModel, authenticationType, scopes, timeout);
        }

        /// <summary>
        /// Async initialization needs to be explicitly called otherwise the result will be `null` and the factory will not be created
        /// </summary>
        public Task Initialization { get; }

        /// <summary>
        /// Only the branch for the chosen authentication type runs; an unlisted type leaves token
        /// null and the client sends a Bearer header with no token.
        /// </summary>
        private async Task InitializeAsync(string applicationId, GraphModel graphModel, AuthenticationType authenticationType, string[] scopes, int? timeout)
        {
            string token = null;
            switch (authenticationType)
            {
                case AuthenticationType.InteractiveToken:
                    token = await GetTokenWithOAuthAsync(applicationId, scopes, timeout);
                    break;
                case AuthenticationType.IntegratedWindowsAuthentication:
                    token = await GetTokenWithIntegratedWindowsAuthAsync(applicationId, scopes);
                    break;
                case AuthenticationType.UsernameAndPassword:
                    // Username and password mode reads the application id from graphModel, not the
                    // applicationId argument, so graphModel must be non-null here.
                    token = await GetTokenWithUsernameAndPassword(graphModel.ApplicationId, graphModel.Tenant.ToString(), graphModel.Username, graphModel.Password, scopes);
                    break;
            }

            // Second argument is set to null to disable SDK telemetry feature
            GraphClient = new GraphServiceClient(new DelegateAuthenticationProvider(requestMessage =>
                    {
                        requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                        return Task.FromResult(0);
                    }),
                null);
        }

        /// <summary>
        /// Returns null until Initialization has completed successfully.
        /// </summary>
        public GraphServiceClient GetClient()
        {
            return GraphClient;
        }
        /// <summary>
        ///     Signs the user in using an interactive form presented to the user
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="timeout"></param>
        /// <param name="scopes"></param>
        private async Task<string> GetTokenWithOAuthAsync(string applicationId, string[] scopes, int? timeout)
        {
            // Passing true selects the interactive cache file in TokenCacheHelper.
            _app = new PublicClientApplication(applicationId, GeneralAuthority,
                TokenCacheHelper.GetUserCache(applicationId, true, false));

            var accounts = await _app.GetAccountsAsync();

            // With an empty cache firstAccount is null, and the silent call then throws
            // MsalUiRequiredException, which falls through to the interactive prompt.
            var firstAccount = accounts.FirstOrDefault();

            AuthenticationResult authResult;
            try
            {
                // First, try to get it from the token cache
                authResult = await _app.AcquireTokenSilentAsync(scopes, firstAccount);
                _userToken = authResult.AccessToken;
            }
            catch (MsalUiRequiredException)
            {
                // The prompt is skipped only when a token is already held with more than five
                // minutes left; otherwise the user signs in again.
                if (_userToken == null || _expiration <= DateTimeOffset.UtcNow.AddMinutes(5))
                {
                    // A MsalUiRequiredException happened on AcquireTokenSilentAsync. This indicates Access Token is expired.
                    authResult = await MicrosoftClientServiceFactory.TimeoutAfter(
                        _app.AcquireTokenAsync(scopes),
                        TimeSpan.FromMilliseconds(timeout ?? Timeout.Infinite));

                    _userToken = authResult.AccessToken;
                    _expiration = authResult.ExpiresOn;
                }
            }
            // The silent path does not update _expiration, so it keeps the value from the last
            // interactive sign-in.
            return _userToken;
        }

        /// <summary>
        /// Async initialization with Username and Password authentication type
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="tenant"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="scopes"></param>
        /// <returns></returns>
        private async Task<string> GetTokenWithUsernameAndPassword(string applicationId, string tenant, string username,
            string password, string[] scopes)
        {
            // Here the tenant replaces the common endpoint used by interactive sign-in.
            var authority = $"https://login.microsoftonline.com/{tenant}";
            _app = new PublicClientApplication(applicationId, authority, TokenCacheHelper.GetUserCache(applicationId, false, false));

            var accounts = await _app.GetAccountsAsync();
            var firstAccount = accounts.FirstOrDefault();

            AuthenticationResult result;

            // A cached account is reused silently; a silent failure propagates instead of falling
            // back to the password.
            if (firstAccount != null)
            {
                result = await _app.AcquireTokenSilentAsync(scopes, firstAccount);
            }
            else
            {
                // Due to Resource Owner Password Credentials:
                // The user's password must be sent in plain text to the Azure AD tenant: this avoid exposing the credentials to the apps
                var securePassword = new SecureString();
                // A null password throws NullReferenceException here.
                foreach (var c in password)
                    securePassword.AppendChar(c);

                try
                {
                    result = await _app.AcquireTokenByUsernamePasswordAsync(scopes, username, securePassword);
                }
                catch (MsalClientException e) when (e.ErrorCode == "unknown_user_type" || e.ErrorCode == "user_realm_discovery_failed"
                    || e.ErrorCode == "unknown_user") // when personal account and incorectrly typed password
                {
                    throw new ArgumentException(Resources.MicrosoftClientServiceFactory_GetTokenWithUsernameAndPassword_WrongCredentialException, e);
                }
            }
            return result.AccessToken;
        }

        /// <summary>
        /// Async service initialization with IWA authentication
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="scopes"></param>
        /// <returns></returns>
        private async Task<string> GetTokenWithIntegratedWindowsAuthAsync(string applicationId, string[] scopes)
        {
            _app = new PublicClientApplication(applicationId, "https://login.microsoftonline.com/organizations/", TokenCacheHelper.GetUserCache(applicationId, false, true));

            // Try retrieving the user account
            var accounts = await _app.GetAccountsAsync();
            // An empty cache triggers Windows sign-in; otherwise the first cached account is used
            // silently.
            var result = accounts.Any()
                ? await _app.AcquireTokenSilentAsync(scopes, accounts.FirstOrDefault())
                : await _app.AcquireTokenByIntegratedWindowsAuthAsync(scopes);

            return result.AccessToken;
        }

        /// <summary>
        /// Method to define a timeout on a task
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="task"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static async Task<TResult> TimeoutAfter<TResult>(Task<TResult> task, TimeSpan timeout)
        {
            using (var timeoutCancellationTokenSource = new CancellationTokenSource())
            {
                var completedTask = await Task.WhenAny(task, Task.Delay(timeout, timeoutCancellationTokenSource.Token));
                if (completedTask != task)
                {
                    throw new TimeoutException(string.Format(Resources.OAuthClientAuthTimeoutException, timeout.TotalSeconds));
                }
                // Cancels the pending delay so its timer is released once the task has won.
                timeoutCancellationTokenSource.Cancel();
                return await task;  // Very important in order to propagate exceptions
            }
        }
    }
}
