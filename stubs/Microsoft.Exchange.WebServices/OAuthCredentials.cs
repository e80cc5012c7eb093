// Stand-in for Microsoft.Exchange.WebServices.Data.OAuthCredentials of the managed Exchange Web
// Services library: credentials made from an OAuth access token, which must not be empty.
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
        }
    }
}
