/*
 * Carries a name, a type reference and an optional numeric kind as a JSON-mapped object whose
 * properties can't be reassigned from outside the class. Values arrive through the second
 * constructor, which then calls the CustomInit hook. The parameterless constructor only calls the
 * hook, leaving every property null.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public partial class RangeVariable
    {
        /// <summary>
        /// Initializes a new instance of the RangeVariable class.
        /// </summary>
        public RangeVariable()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the RangeVariable class.
        /// </summary>
        public RangeVariable(string name = default(string), IEdmTypeReference typeReference = default(IEdmTypeReference), int? kind = default(int?))
        {
            // Each argument defaults to null, so callers may pass any subset. CustomInit runs
            // after all three assignments, so a partial implementation sees the final values.
            Name = name;
            TypeReference = typeReference;
            Kind = kind;
            CustomInit();
        }

        /// <summary>
        /// Hook for custom initialization.
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets .
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; private set; }

        /// <summary>
        /// Gets .
        /// </summary>
        [JsonProperty(PropertyName = "TypeReference")]
        public IEdmTypeReference TypeReference { get; private set; }

        /// <summary>
        /// Gets .
        /// </summary>
        [JsonProperty(PropertyName = "Kind")]
        public int? Kind { get; private set; }

    }
}
