/*
 * Wraps one HostLicensePerTenantDto as the license field of a request body; it is optional,
 * unchecked and may be sent as null.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SetTenantLicenseParameters
    {
        public SetTenantLicenseParameters()
        {
            CustomInit();
        }

        public SetTenantLicenseParameters(HostLicensePerTenantDto license = default(HostLicensePerTenantDto))
        {
            License = license;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "license")]
        public HostLicensePerTenantDto License { get; set; }

    }
}
