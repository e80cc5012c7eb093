namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public partial class FeatureSettingsGetBulk
    {
        /// <summary>
        /// Initializes a new instance of the FeatureSettingsGetBulk class.
        /// </summary>
        public FeatureSettingsGetBulk()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the FeatureSettingsGetBulk class.
        /// </summary>
        public FeatureSettingsGetBulk(System.Collections.Generic.IList<int?> tenantIds)
        {
            TenantIds = tenantIds;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets the id of the tenants , null for all the tenants
        /// </summary>
        [JsonProperty(PropertyName = "tenantIds")]
        public System.Collections.Generic.IList<int?> TenantIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            if (TenantIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "TenantIds");
            }
        }
    }
}
