using System.Security;
using UiPath.MicrosoftOffice365.Enums;

namespace UiPath.MicrosoftOffice365.Models
{
    /// <summary>
    /// Holds the credentials and tenant for username and password sign-in.
    /// </summary>
    public class GraphModel
    {
        public GraphModel(string tenant, string applicationId, string username, string password)
        {
            Tenant = tenant;
            ApplicationId = applicationId;
            Username = username;
            Password = password;
        }

        public string ApplicationId { get; internal set; }

        /// <summary>
        /// Declared as object; the factory calls ToString on it to build the authority, so it must
        /// be non-null.
        /// </summary>
        public object Tenant { get; internal set; }

        /// <summary>
        ///     The username of the account to connect to (usable only when the AuthenticationType is set to UsernameAndPassword)
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        ///     The password for the given account (usable only when the AuthenticationType is set to UsernameAndPassword)
        /// </summary>
        public string Password { get; set; }
    }
}
