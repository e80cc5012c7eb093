using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class FeatureValuesPerTenantDto
    {
        /// <summary>
        /// Initializes a new instance of the FeatureValuesPerTenantDto class.
        /// </summary>
        public FeatureValuesPerTenantDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the FeatureValuesPerTenantDto class.
        /// </summary>
        public FeatureValuesPerTenantDto(int? tenantId = default(int?), System.Collections.Generic.IList<FeatureSettingDto> featureSettings = default(System.Collections.Generic.IList<FeatureSettingDto>))
        {
            // The list is stored by reference, so later changes by the caller show up in this
            // object.
            TenantId = tenantId;
            FeatureSettings = featureSettings;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets identifier of the tenant
        /// </summary>
        [JsonProperty(PropertyName = "TenantId")]
        public int? TenantId { get; set; }

        /// <summary>
        /// Gets or sets features
        /// </summary>
        [JsonProperty(PropertyName = "FeatureSettings")]
        public System.Collections.Generic.IList<FeatureSettingDto> FeatureSettings { get; set; }

    }
}
