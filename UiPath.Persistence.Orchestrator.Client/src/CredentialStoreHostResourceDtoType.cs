/*
 * Lists the five credential store resource kinds, which travel in JSON as the strings given by
 * each EnumMember attribute rather than as numbers.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines values for CredentialStoreHostResourceDtoType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum CredentialStoreHostResourceDtoType
    {
        /// <summary>
        /// The numbers 0 to 4 exist only in memory; the JSON carries the EnumMember string.
        /// </summary>
        [EnumMember(Value = "AssetCredential")]
        AssetCredential = 0,
        [EnumMember(Value = "RobotCredential")]
        RobotCredential = 1,
        [EnumMember(Value = "BucketCredential")]
        BucketCredential = 2,
        [EnumMember(Value = "Secrets")]
        Secrets = 3,
        [EnumMember(Value = "CredentialStore")]
        CredentialStore = 4,
    }
}
