/*
 * Lists the resource types for which a default store can be set; StringEnumConverter maps each to
 * its EnumMember string in JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime;
using System.Runtime.Serialization;
using Microsoft.Rest;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for SetDefaultStoreForResourceTypeParametersResourceType.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SetDefaultStoreForResourceTypeParametersResourceType
    {
        [EnumMember(Value = "AssetCredential")]
        AssetCredential,
        [EnumMember(Value = "RobotCredential")]
        RobotCredential,
        [EnumMember(Value = "BucketCredential")]
        BucketCredential,
        /// <summary>
        /// When reading, an unlisted name makes StringEnumConverter throw a
        /// JsonSerializationException.
        /// </summary>
        [EnumMember(Value = "Secrets")]
        Secrets
    }
}
