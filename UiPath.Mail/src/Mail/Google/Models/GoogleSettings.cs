/*
 * Plain data holders for a Google connection: the chosen authentication method and a timeout, plus
 * either OAuth2 data (app client id and secret, scopes, user id and address) or service-account
 * data (scopes, address, key path, service-account email and password).
 */
namespace UiPath.Mail.Google.Models
{
    internal class GoogleConnection
    {
        public OAuth2ConnectionData OAuth2ConnectionData { get; set; }
        public SacConnectionData SacConnectionData { get; set; }
        /// <summary>
        /// Indicates which of the two data objects applies. Nothing here stops both from being set.
        /// </summary>
        public AuthenticationMethod AuthenticationMethod { get; set; }
        public int TimeoutMS { get; set; }
    }

    internal class OAuth2AppData
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    internal class OAuth2ConnectionData
    {
        public OAuth2AppData OAuth2AppData { get; set; }
        public string[] Scopes { get; set; }
        public string UserId { get; set; }
        public string EmailAddress { get; set; }
    }

    internal class SacConnectionData
    {
        public string[] Scopes { get; set; }
        public string EmailAddress { get; set; }
        public string KeyPath { get; set; }
        public string ServiceAccountEmail { get; set; }
        public string Password { get; set; }
    }
}
