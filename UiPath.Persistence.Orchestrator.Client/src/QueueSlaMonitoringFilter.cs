namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public class QueueSlaMonitoringFilter
    {
        /// <summary>
        /// Initializes a new instance of the QueueSlaMonitoringFilter class.
        /// </summary>
        public QueueSlaMonitoringFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the QueueSlaMonitoringFilter class.
        /// </summary>
        public QueueSlaMonitoringFilter(bool? forceRecalculate = default(bool?), bool? includeSubfolders = default(bool?), int? tenantId = default(int?), IList<long?> organizationUnitIds = default(IList<long?>), int? timeFrameMinutes = default(int?), IList<long?> entityIds = default(IList<long?>))
        {
            ForceRecalculate = forceRecalculate;
            IncludeSubfolders = includeSubfolders;
            TenantId = tenantId;
            OrganizationUnitIds = organizationUnitIds;
            TimeFrameMinutes = timeFrameMinutes;
            EntityIds = entityIds;
        }

        /// <summary>
        /// Gets or sets the force recalculate
        /// </summary>
        [JsonProperty(PropertyName = "forceRecalculate")]
        public bool? ForceRecalculate { get; set; }

        /// <summary>
        /// Gets or sets the include subfolders
        /// </summary>
        [JsonProperty(PropertyName = "includeSubfolders")]
        public bool? IncludeSubfolders { get; set; }

        /// <summary>
        /// Gets or sets the tenant identifier
        /// </summary>
        [JsonProperty(PropertyName = "tenantId")]
        public int? TenantId { get; private set; }

        /// <summary>
        /// Gets or sets the organization Unit ids
        /// </summary>
        [JsonProperty(PropertyName = "organizationUnitIds")]
        public IList<long?> OrganizationUnitIds { get; private set; }

        /// <summary>
        /// Gets or sets the extraction webhook execution time frame
        /// minutes to search
        /// </summary>
        [JsonProperty(PropertyName = "timeFrameMinutes")]
        public int? TimeFrameMinutes { get; set; }

        /// <summary>
        /// Gets or sets the ids of the entities to filter on
        /// </summary>
        [JsonProperty(PropertyName = "entityIds")]
        public IList<long?> EntityIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            if (TenantId > 2147483647)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "TenantId", 2147483647);
            }
            if (TenantId < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "TenantId", 1);
            }
            if (TimeFrameMinutes > 1440)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "TimeFrameMinutes", 1440);
            }
            if (TimeFrameMinutes < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "TimeFrameMinutes", 1);
            }
        }
    }
}
