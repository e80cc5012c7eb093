namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Defines the TenantDto model.
    /// </summary>
    public partial class TenantDto
    {
        /// <summary>
        /// Initializes a new instance of the TenantDto class.
        /// </summary>
        public TenantDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the TenantDto class.
        /// </summary>
        public TenantDto(string name = default(string), string displayName = default(string), string key = default(string), bool? isActive = default(bool?), long? id = default(long?))
        {
            Name = name;
            DisplayName = displayName;
            Key = key;
            IsActive = isActive;
            Id = id;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "DisplayName")]
        public string DisplayName { get; set; }

        [JsonProperty(PropertyName = "Key")]
        public string Key { get; set; }

        [JsonProperty(PropertyName = "IsActive")]
        public bool? IsActive { get; set; }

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
        }
    }
}
