using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation HostLicensesDeleteTenantLicense
    /// </summary>
    public class HostLicensesDeleteTenantLicenseParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="HostLicensesDeleteTenantLicenseParameters" /> class.
        /// </summary>
        public HostLicensesDeleteTenantLicenseParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="HostLicensesDeleteTenantLicenseParameters" /> class.
        /// </summary>
        /// <param name="tenantId">
        /// </param>
        public HostLicensesDeleteTenantLicenseParameters(int tenantId)
        {
            // tenantId is a non-nullable int, so Validate has nothing to check. The parameterless
            // constructor leaves it 0, and 0 is sent as is.
            TenantId = tenantId;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "tenantId")]
        public int TenantId { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
        }
    }
}
