/*
 * Builds a request body that sets one active flag for a list of tenant ids. The constructor stores
 * both arguments without checking them, and Validate refuses a null id list.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SetActiveParameters
    {
        public SetActiveParameters()
        {
            CustomInit();
        }

        public SetActiveParameters(System.Collections.Generic.IList<int?> tenantIds, bool active)
        {
            TenantIds = tenantIds;
            // Active is a plain bool, so it is always serialized; the parameterless constructor
            // leaves it false.
            Active = active;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "tenantIds")]
        public System.Collections.Generic.IList<int?> TenantIds { get; set; }

        [JsonProperty(PropertyName = "active")]
        public bool Active { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only null is refused; an empty list, or null entries inside it, pass.
            if (TenantIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "TenantIds");
            }
        }
    }
}
