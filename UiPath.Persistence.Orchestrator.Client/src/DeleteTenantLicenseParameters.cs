namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public partial class DeleteTenantLicenseParameters
    {
        /// <summary>
        /// Initializes a new instance of the DeleteTenantLicenseParameters
        /// class.
        /// </summary>
        public DeleteTenantLicenseParameters()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the DeleteTenantLicenseParameters
        /// class.
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        public DeleteTenantLicenseParameters(int tenantId)
        {
            TenantId = tenantId;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets tenant ID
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
