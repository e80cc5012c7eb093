using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class CredentialStoreHostResourceDto
    {
        /// <summary>
        /// Initializes a new instance of the CredentialStoreHostResourceDto
        /// class.
        /// </summary>
        public CredentialStoreHostResourceDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the CredentialStoreHostResourceDto
        /// class.
        /// </summary>
        public CredentialStoreHostResourceDto(string name, CredentialStoreHostResourceDtoType type, long credentialStoreId, string credentialStoreName, long? id = default(long?))
        {
            // Type and CredentialStoreId are non-nullable, so an object made with the
            // parameterless constructor sends the enum's default member and 0.
            Name = name;
            Type = type;
            CredentialStoreId = credentialStoreId;
            CredentialStoreName = credentialStoreName;
            Id = id;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets name of the credential store host
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets possible values include: 'AssetCredential',
        /// 'RobotCredential', 'BucketCredential', 'Secrets', 'CredentialStore'
        /// </summary>
        [JsonProperty(PropertyName = "Type")]
        public CredentialStoreHostResourceDtoType Type { get; set; }

        /// <summary>
        /// Gets or sets identifier of the credential store host connection
        /// </summary>
        [JsonProperty(PropertyName = "CredentialStoreId")]
        public long CredentialStoreId { get; set; }

        /// <summary>
        /// Gets or sets name of the credential store host connection
        /// </summary>
        [JsonProperty(PropertyName = "CredentialStoreName")]
        public string CredentialStoreName { get; set; }

        /// <summary>
        /// Gets or sets identifier of the credential store host.
        /// </summary>
        [JsonProperty(PropertyName = "Id")]
        public long? Id { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only the two strings are checked; Type and CredentialStoreId cannot be null, and Id
            // may be left unset.
            if (Name == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "Name");
            }
            if (CredentialStoreName == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "CredentialStoreName");
            }
        }
    }

    /// <summary>
    /// Converts the resource type to and from the text the server expects.
    /// </summary>
    internal static class CredentialStoreHostResourceDtoTypeEnumExtension
    {
        internal static string ToSerializedValue(this CredentialStoreHostResourceDtoType? value)
        {
            return value == null ? null : value.Value.ToSerializedValue();
        }

        /// <summary>
        /// Members not listed serialize as null.
        /// </summary>
        internal static string ToSerializedValue(this CredentialStoreHostResourceDtoType value)
        {
            switch(value)
            {
                case CredentialStoreHostResourceDtoType.AssetCredential:
                    return "AssetCredential";
                case CredentialStoreHostResourceDtoType.RobotCredential:
                    return "RobotCredential";
                case CredentialStoreHostResourceDtoType.BucketCredential:
                    return "BucketCredential";
                case CredentialStoreHostResourceDtoType.Secrets:
                    return "Secrets";
                case CredentialStoreHostResourceDtoType.CredentialStore:
                    return "CredentialStore";
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive match; unknown text gives null instead of throwing.
        /// </summary>
        internal static CredentialStoreHostResourceDtoType? ParseCredentialStoreHostResourceDtoType(this string value)
        {
            switch(value)
            {
                case "AssetCredential":
                    return CredentialStoreHostResourceDtoType.AssetCredential;
                case "RobotCredential":
                    return CredentialStoreHostResourceDtoType.RobotCredential;
                case "BucketCredential":
                    return CredentialStoreHostResourceDtoType.BucketCredential;
                case "Secrets":
                    return CredentialStoreHostResourceDtoType.Secrets;
                case "CredentialStore":
                    return CredentialStoreHostResourceDtoType.CredentialStore;
            }
            return null;
        }
    }
}
