using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation
    /// CloudServiceSubscriptionsAddAzureSubscription
    /// </summary>
    public class CloudServiceSubscriptionsAddAzureSubscriptionParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="CloudServiceSubscriptionsAddAzureSubscriptionParameters" /> class.
        /// </summary>
        public CloudServiceSubscriptionsAddAzureSubscriptionParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="CloudServiceSubscriptionsAddAzureSubscriptionParameters" /> class.
        /// </summary>
        /// <param name="request">
        /// </param>
        public CloudServiceSubscriptionsAddAzureSubscriptionParameters(AzureSubscriptionEditOrAddRequest request = default(AzureSubscriptionEditOrAddRequest))
        {
            // The Add and Edit Azure wrappers take the same request type. Only the operation they
            // are passed to differs.
            Request = request;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "request")]
        public AzureSubscriptionEditOrAddRequest Request { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // A missing request is not treated as an error here. Only a request that is present
            // gets checked.
            if (Request != null)
            {
                // The request applies its own rules, and a failure surfaces as the
                // ValidationException it throws.
                Request.Validate();
            }
        }
    }
}
