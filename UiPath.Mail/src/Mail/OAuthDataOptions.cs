/*
 * Carries the settings for one token request to Exchange365LogonService: application data, user
 * credentials, authentication mode and scopes.
 */
using System.Collections.Generic;
using System.Security;
using UiPath.Shared.Authentication.Microsoft.Enums;
using UiPath.Shared.Authentication.Microsoft.Models;

namespace UiPath.Mail
{
    internal class OAuthDataOptions
    {
        public OAuth2AppData OAuthAppData { get; set; }
        public SecureString Password { get; set; }
        public string UserName { get; set; }
        public AuthenticationType Mode { get; set; }

        /// <summary>
        /// The single EWS scope used whenever the caller leaves Scopes unset, as
        /// RefreshTokenAndConnect does.
        /// </summary>
        public IEnumerable<string> Scopes{ get; set; } = new[] { "https://outlook.office.com/EWS.AccessAsUser.All" };
    }
}
