/*
 * Lists the two strategies for stopping a job; StringEnumConverter writes them to JSON as
 * "SoftStop" or "Kill" rather than as 0 or 1.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime;
using System.Runtime.Serialization;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for StopJobParametersStrategy.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum StopJobParametersStrategy
    {
        [EnumMember(Value = "SoftStop")]
        SoftStop,
        [EnumMember(Value = "Kill")]
        Kill
    }
}
