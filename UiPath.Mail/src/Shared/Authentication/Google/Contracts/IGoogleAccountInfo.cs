/*
 * Resolves a Google account's email address, either by querying the account online with a
 * credential or by reading an ID token.
 */
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;

namespace UiPath.Shared.Authentication.Google.Contracts
{
    internal interface IGoogleAccountInfo
    {
        Task<string> GetEmailOnlineAsync(ICredential credential, CancellationToken cancellationToken = default);
        Task<string> GetEmailFromJWT(string idToken, CancellationToken cancellationToken = default);
    }
}
