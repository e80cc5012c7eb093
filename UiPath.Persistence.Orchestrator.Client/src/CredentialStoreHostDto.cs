using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class CredentialStoreHostDto
    {
        /// <summary>
        /// Initializes a new instance of the CredentialStoreHostDto class.
        /// </summary>
        public CredentialStoreHostDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the CredentialStoreHostDto class.
        /// </summary>
        public CredentialStoreHostDto(string name, string url, string secret, long? id = default(long?))
        {
            // Parameters without defaults mark the required fields, but null is still accepted
            // here; Validate is what rejects it.
            Name = name;
            Url = url;
            Secret = secret;
            Id = id;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets name of the credential store host. Must be 50 characters
        /// or less.
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets credential store host URL
        /// </summary>
        [JsonProperty(PropertyName = "Url")]
        public string Url { get; set; }

        /// <summary>
        /// Gets or sets credential store host secret. Must be 102400 characters or
        /// less.
        /// </summary>
        [JsonProperty(PropertyName = "Secret")]
        public string Secret { get; set; }

        /// <summary>
        /// Gets or sets identifier of the credential store host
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
            // Null checks come first, so a null Name reports CannotBeNull rather than a length
            // error.
            if (Name == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "Name");
            }
            if (Url == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "Url");
            }
            if (Secret == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "Secret");
            }
            // This guard is always true after the checks above; the length rule is that Name may
            // have at most 50 characters, so 51 fails.
            if (Name != null)
            {
                if (Name.Length > 50)
                {
                    throw new ValidationException(ValidationRules.MaxLength, "Name", 50);
                }
            }
            if (Secret != null)
            {
                // Secret may hold up to 102400 characters inclusive; an empty string passes every
                // check.
                if (Secret.Length > 102400)
                {
                    throw new ValidationException(ValidationRules.MaxLength, "Secret", 102400);
                }
            }
        }
    }
}
