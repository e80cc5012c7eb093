/*
 * Lists the strategies for stopping several jobs; it repeats StopJobParametersStrategy's members
 * and JSON strings but is a distinct type, so values must be converted explicitly.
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
    /// Defines values for StopJobsParametersStrategy.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum StopJobsParametersStrategy
    {
        [EnumMember(Value = "SoftStop")]
        SoftStop,
        [EnumMember(Value = "Kill")]
        Kill
    }
}
