/*
 * Lists the machine pool types of a cloud template, which StringEnumConverter writes to and reads
 * from JSON as their EnumMember strings.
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
    /// Defines values for CloudTemplateDtoMachinePoolType.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum CloudTemplateDtoMachinePoolType
    {
        [EnumMember(Value = "BYOS")]
        BYOS,
        [EnumMember(Value = "BYOM")]
        BYOM,
        /// <summary>
        /// Each Value matches its member name exactly, including case.
        /// </summary>
        [EnumMember(Value = "ACR")]
        ACR
    }
}
