/*
 * Lists the commit modes for a bulk add of queue items; StringEnumConverter carries each in JSON
 * as its EnumMember text, not as its integer.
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
    /// Defines values for BulkAddQueueItemsParametersCommitType.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum BulkAddQueueItemsParametersCommitType
    {
        [EnumMember(Value = "AllOrNothing")]
        AllOrNothing,
        [EnumMember(Value = "StopOnFirstFailure")]
        StopOnFirstFailure,
        /// <summary>
        /// Reordering members shifts their integer values but not their JSON text.
        /// </summary>
        [EnumMember(Value = "ProcessAllIndependently")]
        ProcessAllIndependently
    }
}
