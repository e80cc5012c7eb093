using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines the UserProvisionMapLoginRequest model.
    /// </summary>
    public class UserProvisionMapLoginRequest
    {
        /// <summary>
        /// Initializes a new instance of the UserProvisionMapLoginRequest
        /// class.
        /// </summary>
        public UserProvisionMapLoginRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UserProvisionMapLoginRequest
        /// class.
        /// </summary>
        public UserProvisionMapLoginRequest(string domain = default(string), string identifier = default(string), string tenancyName = default(string))
        {
            // All three fields are optional strings and no Validate method exists, so an empty
            // request is accepted on this side.
            Domain = domain;
            Identifier = identifier;
            TenancyName = tenancyName;
        }

        /// <summary>
        /// Gets or sets the Domain property.
        /// </summary>
        [JsonProperty(PropertyName = "domain")]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets the Identifier property.
        /// </summary>
        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the TenancyName property.
        /// </summary>
        [JsonProperty(PropertyName = "tenancyName")]
        public string TenancyName { get; set; }

    }
}
