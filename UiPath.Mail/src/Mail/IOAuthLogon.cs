/*
 * Contract for OAuth sign-in to Exchange: obtain a token string from OAuthDataOptions through
 * several async methods, one of them silent, and wrap a token into OAuthCredentials for the
 * service.
 */
using Microsoft.Exchange.WebServices.Data;
using System.Threading;
using System.Threading.Tasks;

namespace UiPath.Mail
{
    internal interface IOAuthLogon
    {
        Task<string> GetTokenAsync(OAuthDataOptions oauth, CancellationToken cancellationToken = default(CancellationToken));
        OAuthCredentials GetCredentials(string token);
        Task<string> AuthenticateAsync(OAuthDataOptions oauth, CancellationToken cancellationToken = default(CancellationToken));

        Task<string> GetTokenSilent(OAuthDataOptions oauth);
    }
}
