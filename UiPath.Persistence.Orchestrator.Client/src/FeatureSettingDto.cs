using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class FeatureSettingDto
    {
        /// <summary>
        /// Initializes a new instance of the FeatureSettingDto class.
        /// </summary>
        public FeatureSettingDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the FeatureSettingDto class.
        /// </summary>
        public FeatureSettingDto(string name = default(string), string displayName = default(string), string value = default(string), string tooltip = default(string), bool? notEditable = default(bool?))
        {
            // All fields are optional and no Validate exists, so a setting may be sent with any of
            // them null.
            Name = name;
            DisplayName = displayName;
            Value = value;
            Tooltip = tooltip;
            // True means the value cannot be edited; null leaves this unstated.
            NotEditable = notEditable;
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
        /// Gets or sets value of the feature
        /// </summary>
        [JsonProperty(PropertyName = "Value")]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets tooltip for the feature definition
        /// </summary>
        [JsonProperty(PropertyName = "Tooltip")]
        public string Tooltip { get; set; }

        /// <summary>
        /// Gets or sets whether or not the feature value is editable
        /// </summary>
        [JsonProperty(PropertyName = "NotEditable")]
        public bool? NotEditable { get; set; }

    }
}
