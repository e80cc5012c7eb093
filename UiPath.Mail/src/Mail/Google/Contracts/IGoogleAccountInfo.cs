/*
 * Contract for resolving a Google account's email address, either online from a credential or from
 * a JWT identified by a key.
 */
using Google.Apis.Auth.OAuth2;
using System.Threading;
using System.Threading.Tasks;

namespace UiPath.Mail.Google.Contracts
{
    internal interface IGoogleAccountInfo
    {
        Task<string> GetEmailOnlineAsync(ICredential credential, CancellationToken cancellationToken = default);
        Task<string> GetEmailFromJWT(string key, CancellationToken cancellationToken = default);
    }
}
