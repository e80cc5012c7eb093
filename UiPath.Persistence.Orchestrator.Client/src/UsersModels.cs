using Newtonsoft.Json;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines the UsersChangeCultureParameters model.
    /// </summary>
    public class UsersChangeCultureParameters
    {
        /// <summary>
        /// Initializes a new instance of the UsersChangeCultureParameters
        /// class.
        /// </summary>
        public UsersChangeCultureParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UsersChangeCultureParameters
        /// class.
        /// </summary>
        public UsersChangeCultureParameters(string culture = default(string))
        {
            // The culture string is sent exactly as given; no format or null check is made here.
            Culture = culture;
        }

        /// <summary>
        /// Gets or sets the Culture property.
        /// </summary>
        [JsonProperty(PropertyName = "culture")]
        public string Culture { get; set; }

    }

    /// <summary>
    /// Defines the UsersChangeUserCultureParameters model.
    /// </summary>
    public class UsersChangeUserCultureParameters
    {
        /// <summary>
        /// Initializes a new instance of the UsersChangeUserCultureParameters
        /// class.
        /// </summary>
        public UsersChangeUserCultureParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UsersChangeUserCultureParameters
        /// class.
        /// </summary>
        public UsersChangeUserCultureParameters(string culture = default(string))
        {
            // Same shape as the parameters above; the culture is passed through without any check.
            Culture = culture;
        }

        /// <summary>
        /// Gets or sets the Culture property.
        /// </summary>
        [JsonProperty(PropertyName = "culture")]
        public string Culture { get; set; }

    }

    /// <summary>
    /// Defines the UsersSetActiveParameters model.
    /// </summary>
    public class UsersSetActiveParameters
    {
        /// <summary>
        /// Initializes a new instance of the UsersSetActiveParameters class.
        /// </summary>
        public UsersSetActiveParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UsersSetActiveParameters class.
        /// </summary>
        public UsersSetActiveParameters(bool active)
        {
            // Active is a plain bool, so it is always sent and false deactivates rather than
            // meaning not set.
            Active = active;
        }

        /// <summary>
        /// Gets or sets the Active property.
        /// </summary>
        [JsonProperty(PropertyName = "active")]
        public bool Active { get; set; }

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
    /// Defines the UsersToggleOrganizationUnitParameters model.
    /// </summary>
    public class UsersToggleOrganizationUnitParameters
    {
        /// <summary>
        /// Initializes a new instance of the
        /// UsersToggleOrganizationUnitParameters class.
        /// </summary>
        public UsersToggleOrganizationUnitParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// UsersToggleOrganizationUnitParameters class.
        /// </summary>
        public UsersToggleOrganizationUnitParameters(long organizationUnitId, bool toggle)
        {
            // Both values are value types and always serialized; an id of zero is sent as is,
            // since Validate checks nothing.
            OrganizationUnitId = organizationUnitId;
            Toggle = toggle;
        }

        /// <summary>
        /// Gets or sets the OrganizationUnitId property.
        /// </summary>
        [JsonProperty(PropertyName = "organizationUnitId")]
        public long OrganizationUnitId { get; set; }

        /// <summary>
        /// Gets or sets the Toggle property.
        /// </summary>
        [JsonProperty(PropertyName = "toggle")]
        public bool Toggle { get; set; }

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
    /// Defines the UsersToggleRoleParameters model.
    /// </summary>
    public class UsersToggleRoleParameters
    {
        /// <summary>
        /// Initializes a new instance of the UsersToggleRoleParameters class.
        /// </summary>
        public UsersToggleRoleParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UsersToggleRoleParameters class.
        /// </summary>
        public UsersToggleRoleParameters(bool toggle, string role = default(string))
        {
            // Role may be null while Toggle is always sent, so a missing role is only caught, if
            // at all, by the server.
            Role = role;
            Toggle = toggle;
        }

        /// <summary>
        /// Gets or sets the Role property.
        /// </summary>
        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        /// <summary>
        /// Gets or sets the Toggle property.
        /// </summary>
        [JsonProperty(PropertyName = "toggle")]
        public bool Toggle { get; set; }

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
