using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class HypervisorAlert
    {
        /// <summary>
        /// Initializes a new instance of the HypervisorAlert class.
        /// </summary>
        public HypervisorAlert()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the HypervisorAlert class.
        /// </summary>
        public HypervisorAlert(string data = default(string), string tenantId = default(string), string accountId = default(string))
        {
            // Every field is a plain string, including the tenant id, with no format check.
            Data = data;
            TenantId = tenantId;
            AccountId = accountId;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// The JSON names are camelCase and must match the server payload exactly.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public string Data { get; set; }

        [JsonProperty(PropertyName = "tenantId")]
        public string TenantId { get; set; }

        [JsonProperty(PropertyName = "accountId")]
        public string AccountId { get; set; }

    }
}
