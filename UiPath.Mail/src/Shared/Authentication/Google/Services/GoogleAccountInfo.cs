/*
 * Implements the Google email lookup in two ways: an online People API query authorised by the
 * given credential, or validation of a Google-signed JWT whose email claim is returned. When the
 * lookup or the validation throws, the message goes to Trace and null is returned instead of an
 * exception.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth;
using Google.Apis.Auth.OAuth2;
using Google.Apis.PeopleService.v1;
using Google.Apis.Services;
using UiPath.Shared.Authentication.Google.Contracts;
using UiPath.Shared.Authentication.Google.People.Extensions;

namespace UiPath.Shared.Authentication.Google.Services
{
    internal class GoogleAccountInfo : IGoogleAccountInfo
    {
        private const string ApplicationName = "UiPath OpenID client";
        public async Task<string> GetEmailOnlineAsync(ICredential credential, CancellationToken cancellationToken = default)
        {
            // This stays null when the lookup throws, so callers get null on failure.
            string email = null;

            // The credential is used as the HTTP client initializer, so each People API request is
            // authorised with it.
            global::Google.Apis.Services.BaseClientService.Initializer serviceInitializer = new global::Google.Apis.Services.BaseClientService.Initializer
            {
                ApplicationName = ApplicationName,
                HttpClientInitializer = credential
            };
            // The service is disposed when the call finishes, even if it throws.
            using (var peopleService = new PeopleServiceService(serviceInitializer))
            {
                try
                {
                    email = await peopleService.GetOnlineAccountInfo(cancellationToken);
                }
                catch(Exception ex)
                {
                    // Only the message is traced. The exception, cancellation included, is
                    // swallowed and null is returned.
                    Trace.TraceError(ex.Message);
                }
            }

            return email;
        }
        public async Task<string> GetEmailFromJWT(string idToken, CancellationToken cancellationToken = default)
        {
            return await ValidateAsync(idToken, cancellationToken);
        }
        async Task<string> ValidateAsync(string jwt, CancellationToken cancellationToken = default)
        {
            // A null or empty token returns null without calling the validator.
            if (string.IsNullOrEmpty(jwt))
                return null;
            try
            {
                // The validator below gets only the token, so cancellation is checked here alone,
                // before validation starts.
                cancellationToken.ThrowIfCancellationRequested();
                // This validates with the library's default settings. An invalid or expired token
                // throws and lands in the catch below.
                var payload = await GoogleJsonWebSignature.ValidateAsync(jwt);
                return payload.Email;
            }
            catch(Exception e)
            {
                Trace.TraceError(e.Message);
                return null;
            }
        }
    }
}
