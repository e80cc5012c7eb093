namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public class QueueSlaMonitoringSortingPaginationFilter
    {
        /// <summary>
        /// Initializes a new instance of the
        /// QueueSlaMonitoringSortingPaginationFilter class.
        /// </summary>
        public QueueSlaMonitoringSortingPaginationFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// QueueSlaMonitoringSortingPaginationFilter class.
        /// </summary>
        public QueueSlaMonitoringSortingPaginationFilter(QueueSlaMonitoringSortingPaginationFilterOrderBy? orderBy = default(QueueSlaMonitoringSortingPaginationFilterOrderBy?), QueueSlaMonitoringSortingPaginationFilterDirection? direction = default(QueueSlaMonitoringSortingPaginationFilterDirection?), string searchParam = default(string), int? pageSize = default(int?), int? pageNo = default(int?), int? tenantId = default(int?), IList<long?> organizationUnitIds = default(IList<long?>), int? timeFrameMinutes = default(int?), IList<long?> entityIds = default(IList<long?>))
        {
            OrderBy = orderBy;
            Direction = direction;
            SearchParam = searchParam;
            PageSize = pageSize;
            PageNo = pageNo;
            TenantId = tenantId;
            OrganizationUnitIds = organizationUnitIds;
            TimeFrameMinutes = timeFrameMinutes;
            EntityIds = entityIds;
        }

        /// <summary>
        /// Possible values include: 'QueueId', 'QueueName'
        /// </summary>
        [JsonProperty(PropertyName = "orderBy")]
        public QueueSlaMonitoringSortingPaginationFilterOrderBy? OrderBy { get; set; }

        /// <summary>
        /// Possible values include: 'Asc', 'Desc'
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public QueueSlaMonitoringSortingPaginationFilterDirection? Direction { get; set; }

        /// <summary>
        /// Gets or sets the search Parameter used to filter records
        /// </summary>
        [JsonProperty(PropertyName = "searchParam")]
        public string SearchParam { get; set; }

        /// <summary>
        /// Gets or sets the Requested Page Size
        /// </summary>
        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { get; set; }

        /// <summary>
        /// Gets or sets the number of page to retrieve
        /// </summary>
        [JsonProperty(PropertyName = "pageNo")]
        public int? PageNo { get; set; }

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
            if (PageSize > 1000)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "PageSize", 1000);
            }
            if (PageSize < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "PageSize", 1);
            }
            if (PageNo > 2147483647)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "PageNo", 2147483647);
            }
            if (PageNo < 0)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "PageNo", 0);
            }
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
