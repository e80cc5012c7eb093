/*
 * Obtains OAuth access tokens for Exchange through MSAL public client applications. Each call
 * builds a new IPublicClientApplication from the caller's application id and tenant, then runs the
 * serialization hook on it. Token state between calls therefore lives only in the cache that hook
 * attaches, which by default is Exchange365LogonTokenCacheHelper. GetTokenAsync and
 * AuthenticateAsync share AuthenticateInternalAsync, which picks the MSAL flow by mode.
 * GetTokenSilent reads only the cache, so it depends on an earlier sign-in having stored the
 * account there.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Identity.Client;
using UiPath.Shared.Authentication.Microsoft.Enums;

namespace UiPath.Mail
{
    internal class Exchange365LogonService : IOAuthLogon
    {
        /// <summary>
        /// Run on every newly built application; when null, GetApplication skips it and no cache
        /// state carries between calls.
        /// </summary>
        private readonly Action<IPublicClientApplication> _enableSerialization;

        public Exchange365LogonService() : this(EnableSerialization)
        {
        }

        /// <summary>
        /// The hook takes IClientApplicationBase and is stored as an Action over
        /// IPublicClientApplication, which delegate contravariance allows.
        /// </summary>
        public Exchange365LogonService(Action<IClientApplicationBase> serialization)
        {
            _enableSerialization = serialization;
        }

        /// <summary>
        /// No catch here, so every MSAL error, including a cancelled sign-in, reaches the caller.
        /// </summary>
        public async Task<string> GetTokenAsync(OAuthDataOptions oauth, CancellationToken cancellationToken = new CancellationToken())
        {
            var authenticationResult = await AuthenticateInternalAsync(oauth, cancellationToken);

            return authenticationResult.AccessToken;
        }

        /// <summary>
        /// Returns the signed-in account's username, or null when the user cancels sign-in. Other
        /// MSAL errors are traced and rethrown, and non-MSAL exceptions pass through untraced.
        /// </summary>
        public async Task<string> AuthenticateAsync(OAuthDataOptions oauth, CancellationToken cancellationToken = new CancellationToken())
        {
            try
            {
                var authenticationResult = await AuthenticateInternalAsync(oauth, cancellationToken);
                return authenticationResult.Account.Username;
            }
            catch (MsalException ex)
            {
                if (ex.ErrorCode == MsalError.AuthenticationCanceledError)
                {
                    // sign-in cancelled, no identity has been reported
                    return await Task.FromResult<string>(null);
                }

                Trace.TraceError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// The username serves as the login hint for finding the account in the cache. If MSAL
        /// cannot serve a token without user interaction, it throws MsalUiRequiredException, which
        /// ExchangeServiceFactory catches to fall back to a full sign-in.
        /// </summary>
        public async Task<string> GetTokenSilent(OAuthDataOptions oauth)
        {
            var authenticationResult =
                await GetApplication(oauth)
                    .AcquireTokenSilent(oauth.Scopes, oauth.UserName)
                    .ExecuteAsync();

            return authenticationResult.AccessToken;
        }

        private async Task<AuthenticationResult> AuthenticateInternalAsync(OAuthDataOptions oauth, CancellationToken cancellationToken)
        {
            AuthenticationResult authenticationResult;
            var pca = GetApplication(oauth);

            // Any mode other than the three handled throws NotImplementedException before anything
            // is sent.
            switch (oauth.Mode)
            {
                case AuthenticationType.UserNameAndPassword:
                    authenticationResult = await pca.AcquireTokenByUsernamePassword(oauth.Scopes, oauth.UserName, oauth.Password).ExecuteAsync(cancellationToken);
                    break;
                case AuthenticationType.Delegate:
                    // Opens the interactive sign-in UI; the user may cancel, which
                    // AuthenticateAsync turns into a null result.
                    authenticationResult = await pca.AcquireTokenInteractive(oauth.Scopes).ExecuteAsync(cancellationToken);
                    break;
                case AuthenticationType.WindowsIntegrated:
                    authenticationResult = await pca.AcquireTokenByIntegratedWindowsAuth(oauth.Scopes).ExecuteAsync(cancellationToken);
                    break;
                default:
                    throw new NotImplementedException();
            }

            return authenticationResult;
        }

        public OAuthCredentials GetCredentials(string token)
        {
            return new OAuthCredentials(token);
        }

        /// <summary>
        /// ClientId is null when OAuthAppData is null, because of the null-conditional access.
        /// </summary>
        private IPublicClientApplication GetApplication(OAuthDataOptions oauth)
        {
            var pcaOptions = new PublicClientApplicationOptions
            {
                ClientId = oauth.OAuthAppData?.ApplicationId
            };

            SetOptions(pcaOptions, oauth);

            var pca = PublicClientApplicationBuilder.CreateWithApplicationOptions(pcaOptions).Build();
            
            _enableSerialization?.Invoke(pca);
            
            return pca;
        }

        private void SetOptions(ApplicationOptions options, OAuthDataOptions oauth)
        {
            // The tenant is only overridden when one is given; otherwise the options keep their
            // default.
            if (!string.IsNullOrEmpty(oauth.OAuthAppData?.TenantId))
            {
                options.TenantId = oauth.OAuthAppData.TenantId;
            }
        }

        /// <summary>
        /// Default hook: wires the user token cache of each new application to the shared
        /// repository-backed helper.
        /// </summary>
        private static void EnableSerialization(IClientApplicationBase pca)
        {
            Exchange365LogonTokenCacheHelper.EnableSerialization(pca.UserTokenCache);
        }
    }
}
