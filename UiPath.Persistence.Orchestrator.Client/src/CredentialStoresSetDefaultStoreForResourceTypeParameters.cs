using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation
    /// CredentialStoresSetDefaultStoreForResourceType
    /// </summary>
    public class CredentialStoresSetDefaultStoreForResourceTypeParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="CredentialStoresSetDefaultStoreForResourceTypeParameters" /> class.
        /// </summary>
        public CredentialStoresSetDefaultStoreForResourceTypeParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="CredentialStoresSetDefaultStoreForResourceTypeParameters" /> class.
        /// </summary>
        /// <param name="resourceType">
        /// </param>
        public CredentialStoresSetDefaultStoreForResourceTypeParameters(SetDefaultStoreForResourceTypeParametersResourceType resourceType)
        {
            // The argument is a required, non-nullable enum, so it always holds a value, and
            // Validate has nothing to check. The parameterless constructor leaves the enum's zero
            // value.
            ResourceType = resourceType;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "resourceType")]
        public SetDefaultStoreForResourceTypeParametersResourceType ResourceType { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
        }
    }
}
