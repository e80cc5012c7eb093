using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Cloud client IP
    /// </summary>
    public partial class CloudClientIpDto
    {
        /// <summary>
        /// Initializes a new instance of the CloudClientIpDto class.
        /// </summary>
        public CloudClientIpDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the CloudClientIpDto class.
        /// </summary>
        public CloudClientIpDto(string clientIp = default(string))
        {
            // Any string is accepted, and no format check is made on the address.
            ClientIp = clientIp;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets client IP
        /// </summary>
        [JsonProperty(PropertyName = "ClientIp")]
        public string ClientIp { get; set; }

    }
}
