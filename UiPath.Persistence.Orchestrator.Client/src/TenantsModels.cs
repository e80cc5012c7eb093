using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime;
using System.Runtime.Serialization;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines the TenantLookupDto model.
    /// </summary>
    public class TenantLookupDto
    {
        /// <summary>
        /// Initializes a new instance of the TenantLookupDto class.
        /// </summary>
        public TenantLookupDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the TenantLookupDto class.
        /// </summary>
        public TenantLookupDto(string name = default(string), string key = default(string), string displayName = default(string), bool? isActive = default(bool?), string accountId = default(string))
        {
            // All five values are optional and may stay null; nothing here checks them, so a
            // caller must not assume any field is filled in a lookup result.
            Name = name;
            Key = key;
            DisplayName = displayName;
            IsActive = isActive;
            AccountId = accountId;
        }

        /// <summary>
        /// Gets or sets the Name property.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Key property.
        /// </summary>
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the DisplayName property.
        /// </summary>
        [JsonProperty(PropertyName = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the IsActive property.
        /// </summary>
        [JsonProperty(PropertyName = "isActive")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// Gets or sets the AccountId property.
        /// </summary>
        [JsonProperty(PropertyName = "accountId")]
        public string AccountId { get; set; }

    }

    /// <summary>
    /// Defines the TenantsFinishTenantMoveParameters model.
    /// </summary>
    public class TenantsFinishTenantMoveParameters
    {
        /// <summary>
        /// Initializes a new instance of the TenantsFinishTenantMoveParameters
        /// class.
        /// </summary>
        public TenantsFinishTenantMoveParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the TenantsFinishTenantMoveParameters
        /// class.
        /// </summary>
        public TenantsFinishTenantMoveParameters(System.Guid operationId, bool isSuccessful)
        {
            // Both values are non-nullable, so they are always sent: a default Guid of all zeros
            // and false go out as real values rather than being left out.
            OperationId = operationId;
            IsSuccessful = isSuccessful;
        }

        /// <summary>
        /// Gets or sets the OperationId property.
        /// </summary>
        [JsonProperty(PropertyName = "operationId")]
        public System.Guid OperationId { get; set; }

        /// <summary>
        /// Gets or sets the IsSuccessful property.
        /// </summary>
        [JsonProperty(PropertyName = "isSuccessful")]
        public bool IsSuccessful { get; set; }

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

    /// <summary>
    /// Defines the TenantsStartTenantMoveParameters model.
    /// </summary>
    public class TenantsStartTenantMoveParameters
    {
        /// <summary>
        /// Initializes a new instance of the
        /// TenantsStartTenantMoveParameters class.
        /// </summary>
        public TenantsStartTenantMoveParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// TenantsStartTenantMoveParameters class.
        /// </summary>
        public TenantsStartTenantMoveParameters(System.Guid operationId, StartTenantMoveParametersRole role, bool reuseTenant, TenantDto tenant = default(TenantDto))
        {
            // Tenant is the only optional argument and may be null; the other three are value
            // types and are always serialized, even when left at their defaults.
            Tenant = tenant;
            OperationId = operationId;
            Role = role;
            ReuseTenant = reuseTenant;
        }

        /// <summary>
        /// Gets or sets the Tenant property.
        /// </summary>
        [JsonProperty(PropertyName = "tenant")]
        public TenantDto Tenant { get; set; }

        /// <summary>
        /// Gets or sets the OperationId property.
        /// </summary>
        [JsonProperty(PropertyName = "operationId")]
        public System.Guid OperationId { get; set; }

        /// <summary>
        /// Gets or sets the Role property.
        /// </summary>
        [JsonProperty(PropertyName = "role")]
        public StartTenantMoveParametersRole Role { get; set; }

        /// <summary>
        /// Gets or sets the ReuseTenant property.
        /// </summary>
        [JsonProperty(PropertyName = "reuseTenant")]
        public bool ReuseTenant { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // A null Tenant is allowed and skips the nested check; only a present Tenant has its
            // own rules enforced before the request is sent.
            if (Tenant != null)
            {
                Tenant.Validate();
            }
        }
    }


    /// <summary>
    /// Defines values for StartTenantMoveParametersRole.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum StartTenantMoveParametersRole
    {
        /// <summary>
        /// The EnumMember text is what goes over the wire via StringEnumConverter, so renaming a
        /// member in C# is safe but changing this string changes the request.
        /// </summary>
        [EnumMember(Value = "Source")]
        Source,
        [EnumMember(Value = "Target")]
        Target
    }
}
