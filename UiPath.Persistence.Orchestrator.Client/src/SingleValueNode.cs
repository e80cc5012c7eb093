/*
 * Holds a single-value node read from JSON: its IEdmTypeReference and a nullable
 * SingleValueNodeKind, both under capitalized JSON names. The setters are private, so only the
 * constructor or Json.NET deserialization fills them, and either may stay null.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SingleValueNode
    {
        public SingleValueNode()
        {
            CustomInit();
        }

        public SingleValueNode(IEdmTypeReference typeReference = default(IEdmTypeReference), SingleValueNodeKind? kind = default(SingleValueNodeKind?))
        {
            TypeReference = typeReference;
            Kind = kind;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "TypeReference")]
        public IEdmTypeReference TypeReference { get; private set; }

        [JsonProperty(PropertyName = "Kind")]
        public SingleValueNodeKind? Kind { get; private set; }

    }
}
