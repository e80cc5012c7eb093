using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Represents a feature.
    /// </summary>
    public partial class FeatureDefinitionDto
    {
        /// <summary>
        /// Initializes a new instance of the FeatureDefinitionDto class.
        /// </summary>
        public FeatureDefinitionDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the FeatureDefinitionDto class.
        /// </summary>
        public FeatureDefinitionDto(string name = default(string), string displayName = default(string), string defaultValue = default(string), FeatureDefinitionDtoScope? scope = default(FeatureDefinitionDtoScope?), string id = default(string))
        {
            // The feature id is a string, unlike the numeric ids on the other models.
            Name = name;
            DisplayName = displayName;
            DefaultValue = defaultValue;
            Scope = scope;
            Id = id;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets name of the feature
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets display name of the feature
        /// </summary>
        [JsonProperty(PropertyName = "DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets default value of the feature.
        /// </summary>
        [JsonProperty(PropertyName = "DefaultValue")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets scope of the feature. Possible values include: 'Edition',
        /// 'Tenant', 'All'
        /// </summary>
        [JsonProperty(PropertyName = "Scope")]
        public FeatureDefinitionDtoScope? Scope { get; set; }

        /// <summary>
        /// Gets or sets identifier of the feature
        /// </summary>
        [JsonProperty(PropertyName = "Id")]
        public string Id { get; set; }

    }

    /// <summary>
    /// Converts the feature scope to and from its server text.
    /// </summary>
    internal static class FeatureDefinitionDtoScopeEnumExtension
    {
        internal static string ToSerializedValue(this FeatureDefinitionDtoScope? value)
        {
            return value == null ? null : value.Value.ToSerializedValue();
        }

        /// <summary>
        /// Unlisted members serialize as null.
        /// </summary>
        internal static string ToSerializedValue(this FeatureDefinitionDtoScope value)
        {
            switch(value)
            {
                case FeatureDefinitionDtoScope.Edition:
                    return "Edition";
                case FeatureDefinitionDtoScope.Tenant:
                    return "Tenant";
                case FeatureDefinitionDtoScope.All:
                    return "All";
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive match; unknown text gives null.
        /// </summary>
        internal static FeatureDefinitionDtoScope? ParseFeatureDefinitionDtoScope(this string value)
        {
            switch(value)
            {
                case "Edition":
                    return FeatureDefinitionDtoScope.Edition;
                case "Tenant":
                    return FeatureDefinitionDtoScope.Tenant;
                case "All":
                    return FeatureDefinitionDtoScope.All;
            }
            return null;
        }
    }
}
