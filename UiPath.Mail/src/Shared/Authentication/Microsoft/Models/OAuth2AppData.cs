/*
 * Holds the application and tenant identifiers of an OAuth2 app.
 */
using System;

namespace UiPath.Shared.Authentication.Microsoft.Models
{
    internal class OAuth2AppData
    {
        public string ApplicationId { get; set; }
        public string TenantId { get; set; }
    }
}
