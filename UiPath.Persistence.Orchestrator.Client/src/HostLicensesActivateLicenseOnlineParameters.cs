using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation
    /// HostLicensesActivateLicenseOnline
    /// </summary>
    public class HostLicensesActivateLicenseOnlineParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="HostLicensesActivateLicenseOnlineParameters" /> class.
        /// </summary>
        public HostLicensesActivateLicenseOnlineParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="HostLicensesActivateLicenseOnlineParameters" /> class.
        /// </summary>
        /// <param name="licenseKey">
        /// </param>
        /// <param name="environment">
        /// </param>
        /// <param name="email">
        /// </param>
        public HostLicensesActivateLicenseOnlineParameters(string licenseKey = default(string), string environment = default(string), string email = default(string))
        {
            // All three values are optional and never validated, so any of them can reach the
            // request as null.
            LicenseKey = licenseKey;
            // Inside this class the name Environment means this property, so System.Environment
            // has to be written out in full here.
            Environment = environment;
            Email = email;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "licenseKey")]
        public string LicenseKey { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "environment")]
        public string Environment { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
    }
}
