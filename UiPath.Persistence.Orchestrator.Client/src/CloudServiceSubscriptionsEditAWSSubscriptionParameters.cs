using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation CloudServiceSubscriptionsEditAWSSubscription
    /// </summary>
    public class CloudServiceSubscriptionsEditAWSSubscriptionParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="CloudServiceSubscriptionsEditAWSSubscriptionParameters" /> class.
        /// </summary>
        public CloudServiceSubscriptionsEditAWSSubscriptionParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="CloudServiceSubscriptionsEditAWSSubscriptionParameters" /> class.
        /// </summary>
        /// <param name="request">
        /// </param>
        public CloudServiceSubscriptionsEditAWSSubscriptionParameters(AWSSubscriptionEditOrAddRequest request = default(AWSSubscriptionEditOrAddRequest))
        {
            // This takes the same request type as the Add AWS wrapper, so one request object can
            // be built for either call.
            Request = request;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "request")]
        public AWSSubscriptionEditOrAddRequest Request { get; set; }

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
