using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class GetFeatureValuesPerTenantBulkRequest
    {
        /// <summary>
        /// Initializes a new instance of the GetFeatureValuesPerTenantBulkRequest
        /// class.
        /// </summary>
        public GetFeatureValuesPerTenantBulkRequest()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the GetFeatureValuesPerTenantBulkRequest
        /// class.
        /// </summary>
        public GetFeatureValuesPerTenantBulkRequest(IList<int?> tenantIds)
        {
            // The list may be empty or contain null ids; Validate only rejects a missing list.
            TenantIds = tenantIds;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets the tenant Ids to get the feature values for
        /// </summary>
        [JsonProperty(PropertyName = "tenantIds")]
        public IList<int?> TenantIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // A null list is the only failure; an empty list passes.
            if (TenantIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "TenantIds");
            }
        }
    }
}
