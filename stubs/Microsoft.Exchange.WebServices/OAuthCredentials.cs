// Stand-in for Microsoft.Exchange.WebServices.Data.OAuthCredentials of the managed Exchange Web
// Services library: the credentials a service sends with each request, made from an OAuth access
// token, which goes out as a bearer authorization header.
using System;

namespace Microsoft.Exchange.WebServices.Data
{
    public sealed class OAuthCredentials
    {
        public OAuthCredentials(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                throw new ArgumentNullException(nameof(token));
            }
            AuthorizationHeader = "Bearer " + token;
        }

        /// <summary>The value of the Authorization header the requests carry.</summary>
        public string AuthorizationHeader { get; }
    }
}
