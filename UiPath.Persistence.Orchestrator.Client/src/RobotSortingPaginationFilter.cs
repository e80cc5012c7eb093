/*
 * Holds paging, sorting, search and time-window options for a robot list request, with the same
 * range rules as the release and runtime filters. The constructor stores its nullable arguments
 * unchanged and then calls CustomInit. Validate must be called separately; it throws a
 * ValidationException for the first value outside its range and skips anything left null.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public partial class RobotSortingPaginationFilter
    {
        /// <summary>
        /// Initializes a new instance of the RobotSortingPaginationFilter
        /// class.
        /// </summary>
        public RobotSortingPaginationFilter()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the RobotSortingPaginationFilter
        /// class.
        /// </summary>
        public RobotSortingPaginationFilter(RobotSortingPaginationFilterOrderBy? orderBy = default(RobotSortingPaginationFilterOrderBy?), RobotSortingPaginationFilterDirection? direction = default(RobotSortingPaginationFilterDirection?), string searchParam = default(string), int? pageSize = default(int?), int? pageNo = default(int?), int? tenantId = default(int?), IList<long?> organizationUnitIds = default(IList<long?>), int? timeFrameMinutes = default(int?), IList<long?> entityIds = default(IList<long?>))
        {
            // Nothing is checked here, so a filter built with pageSize 5000 is accepted until
            // Validate is called.
            OrderBy = orderBy;
            Direction = direction;
            SearchParam = searchParam;
            PageSize = pageSize;
            PageNo = pageNo;
            // TenantId and OrganizationUnitIds have private setters, and in the shown code only
            // this constructor assigns them.
            TenantId = tenantId;
            // Both id lists are kept as the caller's references, and Validate never inspects them,
            // so null, empty or duplicate ids pass.
            OrganizationUnitIds = organizationUnitIds;
            TimeFrameMinutes = timeFrameMinutes;
            EntityIds = entityIds;
            CustomInit();
        }

        /// <summary>
        /// Hook for custom initialization.
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "orderBy")]
        public RobotSortingPaginationFilterOrderBy? OrderBy { get; set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public RobotSortingPaginationFilterDirection? Direction { get; set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "searchParam")]
        public string SearchParam { get; set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { get; set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "pageNo")]
        public int? PageNo { get; set; }

        /// <summary>
        /// Gets .
        /// </summary>
        [JsonProperty(PropertyName = "tenantId")]
        public int? TenantId { get; private set; }

        /// <summary>
        /// Gets .
        /// </summary>
        [JsonProperty(PropertyName = "organizationUnitIds")]
        public IList<long?> OrganizationUnitIds { get; private set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "timeFrameMinutes")]
        public int? TimeFrameMinutes { get; set; }

        /// <summary>
        /// Gets or sets .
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
            // A null PageSize makes both comparisons false under C# lifted operators, so it
            // passes. A set value must lie in 1 through 1000: for example, 250 passes and 1200
            // throws InclusiveMaximum.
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
            // Zero is the smallest accepted PageNo; a value of -3 throws InclusiveMinimum.
            if (PageNo < 0)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "PageNo", 0);
            }
            if (TenantId > 2147483647)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "TenantId", 2147483647);
            }
            // A TenantId of 0 or any negative value throws, while null passes.
            if (TenantId < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "TenantId", 1);
            }
            // The time window is bounded to 1 through 1440 minutes inclusive: 60 passes, 1500
            // throws InclusiveMaximum and 0 throws InclusiveMinimum. Because the checks run top to
            // bottom, a bad PageSize is reported before a bad time window.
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
