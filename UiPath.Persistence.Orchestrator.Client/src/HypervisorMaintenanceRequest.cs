using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class HypervisorMaintenanceRequest
    {
        /// <summary>
        /// Initializes a new instance of the HypervisorMaintenanceRequest class.
        /// </summary>
        public HypervisorMaintenanceRequest()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the HypervisorMaintenanceRequest class.
        /// </summary>
        public HypervisorMaintenanceRequest(HypervisorMaintenance request)
        {
            // The inner object is wrapped under the camelCase JSON name "request".
            Request = request;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets request
        /// </summary>
        [JsonProperty(PropertyName = "request")]
        public HypervisorMaintenance Request { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only the presence of the wrapper is checked; the contents of the inner maintenance
            // object are not validated.
            if (Request == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "Request");
            }
        }
    }
}
