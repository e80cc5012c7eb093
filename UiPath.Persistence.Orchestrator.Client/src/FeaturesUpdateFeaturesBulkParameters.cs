using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation FeaturesUpdateFeaturesBulk
    /// </summary>
    public class FeaturesUpdateFeaturesBulkParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FeaturesUpdateFeaturesBulkParameters" /> class.
        /// </summary>
        public FeaturesUpdateFeaturesBulkParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FeaturesUpdateFeaturesBulkParameters" /> class.
        /// </summary>
        /// <param name="featureSettings">
        /// </param>
        public FeaturesUpdateFeaturesBulkParameters(IList<TenantFeatureSettingDto> featureSettings = default(IList<TenantFeatureSettingDto>))
        {
            // The wire name is snake_case "feature_settings", unlike the camelCase names
            // elsewhere. There is no Validate method, so a null list or null entries go out
            // unchecked.
            FeatureSettings = featureSettings;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "feature_settings")]
        public IList<TenantFeatureSettingDto> FeatureSettings { get; set; }
    }
}
