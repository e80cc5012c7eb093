/*
 * Holds the paging, sorting and search options for a release list request and checks their ranges
 * before sending. Every field is nullable. The constructor copies its arguments straight into the
 * properties and then runs the CustomInit hook. Validate is called separately; it throws a
 * ValidationException for the first out-of-range value it finds and ignores any value left null.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public partial class ReleasesSortingPaginationFilter
    {
        /// <summary>
        /// Initializes a new instance of the ReleasesSortingPaginationFilter
        /// class.
        /// </summary>
        public ReleasesSortingPaginationFilter()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the ReleasesSortingPaginationFilter
        /// class.
        /// </summary>
        public ReleasesSortingPaginationFilter(ReleasesSortingPaginationFilterOrderBy? orderBy = default(ReleasesSortingPaginationFilterOrderBy?), ReleasesSortingPaginationFilterDirection? direction = default(ReleasesSortingPaginationFilterDirection?), string searchParam = default(string), int? pageSize = default(int?), int? pageNo = default(int?), int? tenantId = default(int?), IList<long?> organizationUnitIds = default(IList<long?>), int? timeFrameMinutes = default(int?), IList<long?> entityIds = default(IList<long?>))
        {
            // No argument is checked here, so a page size of 5000 is kept until Validate runs.
            OrderBy = orderBy;
            Direction = direction;
            SearchParam = searchParam;
            PageSize = pageSize;
            PageNo = pageNo;
            // TenantId and OrganizationUnitIds have private setters, so in the shown code this
            // constructor is the only place that assigns them.
            TenantId = tenantId;
            // OrganizationUnitIds and EntityIds keep the caller's list references and are never
            // checked, so null, empty or duplicate ids all pass Validate.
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
        public ReleasesSortingPaginationFilterOrderBy? OrderBy { get; set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public ReleasesSortingPaginationFilterDirection? Direction { get; set; }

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
            // Comparisons against a null int? are false in C#, so an unset PageSize skips both of
            // its checks. For example, null passes, 1000 passes, 1001 throws InclusiveMaximum and
            // 0 throws InclusiveMinimum.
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
            // PageNo is allowed to be 0, while -1 throws InclusiveMinimum.
            if (PageNo < 0)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "PageNo", 0);
            }
            if (TenantId > 2147483647)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "TenantId", 2147483647);
            }
            // TenantId must be at least 1 when present; 0 throws and null passes.
            if (TenantId < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "TenantId", 1);
            }
            // TimeFrameMinutes is held to 1 through 1440 inclusive, so 1440 passes and 1441 throws
            // InclusiveMaximum. The checks run in the order written, so with both PageSize = 0 and
            // TimeFrameMinutes = 0 only the PageSize error is reported.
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
