namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public partial class DismissErrorFilters
    {
        /// <summary>
        /// Initializes a new instance of the DismissErrorFilters class.
        /// </summary>
        public DismissErrorFilters()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the DismissErrorFilters class.
        /// </summary>
        /// <param name="entityIds">Ids of the entities(robots or
        /// processes)</param>
        /// <param name="includeSubfolders">Include subfolders in the
        /// calculation</param>
        public DismissErrorFilters(System.Collections.Generic.IList<long?> entityIds = default(System.Collections.Generic.IList<long?>), bool? includeSubfolders = default(bool?))
        {
            EntityIds = entityIds;
            IncludeSubfolders = includeSubfolders;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets ids of the entities(robots or processes)
        /// </summary>
        [JsonProperty(PropertyName = "entityIds")]
        public System.Collections.Generic.IList<long?> EntityIds { get; set; }

        /// <summary>
        /// Gets or sets include subfolders in the calculation
        /// </summary>
        [JsonProperty(PropertyName = "includeSubfolders")]
        public bool? IncludeSubfolders { get; set; }
    }
}
