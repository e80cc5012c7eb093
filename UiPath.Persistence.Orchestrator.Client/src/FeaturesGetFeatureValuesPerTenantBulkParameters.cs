using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation
    /// FeaturesGetFeatureValuesPerTenantBulk
    /// </summary>
    public class FeaturesGetFeatureValuesPerTenantBulkParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FeaturesGetFeatureValuesPerTenantBulkParameters" /> class.
        /// </summary>
        public FeaturesGetFeatureValuesPerTenantBulkParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FeaturesGetFeatureValuesPerTenantBulkParameters" /> class.
        /// </summary>
        /// <param name="tenantIds">
        /// </param>
        public FeaturesGetFeatureValuesPerTenantBulkParameters(IList<int?> tenantIds)
        {
            // The list is required by the constructor and stored by reference, so the caller's
            // later edits show up in the request.
            TenantIds = tenantIds;
        }


        /// <summary>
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
            // Only a null list is rejected. An empty list passes, and null tenant ids inside it
            // are not checked.
            if (TenantIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "TenantIds");
            }
        }
    }
}
