/*
 * Contract for obtaining Google credentials: asynchronously through OAuth2 with a default 60,000
 * ms timeout and cancellation, or synchronously from SacConnectionData.
 */
using Google.Apis.Auth.OAuth2;
using System.Threading;
using System.Threading.Tasks;
using UiPath.Mail.Google.Models;

namespace UiPath.Mail.Google.Contracts
{
    internal interface IGoogleOAuth2Service
    {
        Task<ICredential> AuthenticateAsync(OAuth2ConnectionData data, CancellationToken cancellationToken = default, int timeoutMs = 60_000);
        ICredential Authenticate(SacConnectionData data);
    }
}
