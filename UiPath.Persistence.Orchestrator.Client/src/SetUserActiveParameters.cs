/*
 * Builds a request body holding the single active flag for a user.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SetUserActiveParameters
    {
        public SetUserActiveParameters()
        {
            CustomInit();
        }

        public SetUserActiveParameters(bool active)
        {
            Active = active;
            CustomInit();
        }

        partial void CustomInit();

        /// <summary>
        /// The flag is a non-nullable bool, so it is always sent; the parameterless constructor
        /// leaves it false, and the empty Validate accepts either value.
        /// </summary>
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
        }
    }
}
