/*
 * Pairs a string key with an ArgumentMetadata value for a request body. Both are optional, freely
 * settable and never checked here, so either one may be sent as null.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SetArgumentsParameters
    {
        public SetArgumentsParameters()
        {
            CustomInit();
        }

        public SetArgumentsParameters(string key = default(string), ArgumentMetadata arguments = default(ArgumentMetadata))
        {
            Key = key;
            Arguments = arguments;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }

        [JsonProperty(PropertyName = "arguments")]
        public ArgumentMetadata Arguments { get; set; }

    }
}
