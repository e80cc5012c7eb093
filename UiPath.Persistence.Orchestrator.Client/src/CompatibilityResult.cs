using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class CompatibilityResult
    {
        /// <summary>
        /// Initializes a new instance of the CompatibilityResult class.
        /// </summary>
        public CompatibilityResult()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the CompatibilityResult class.
        /// </summary>
        public CompatibilityResult(string compatibilityChecksum = default(string), bool? success = default(bool?), string reason = default(string))
        {
            // The setters are private, so after construction these values change only through this
            // constructor or JSON deserialization.
            CompatibilityChecksum = compatibilityChecksum;
            Success = success;
            Reason = reason;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Property names here are camelCase, unlike the PascalCase names used by the other models,
        /// and must match the server payload exactly.
        /// </summary>
        [JsonProperty(PropertyName = "compatibilityChecksum")]
        public string CompatibilityChecksum { get; private set; }

        [JsonProperty(PropertyName = "success")]
        public bool? Success { get; private set; }

        [JsonProperty(PropertyName = "reason")]
        public string Reason { get; private set; }

    }
}
