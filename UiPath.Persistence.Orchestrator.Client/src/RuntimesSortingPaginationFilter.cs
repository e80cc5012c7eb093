/*
 * Bundles paging, sort, search and time-window options for a runtime list request and range-checks
 * them on demand. The constructor copies nine nullable arguments into properties and then calls
 * CustomInit, checking nothing. Validate walks the values in a fixed order and throws a
 * ValidationException at the first one out of range, carrying the rule, property name and limit.
 * Null values are never rejected.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public partial class RuntimesSortingPaginationFilter
    {
        /// <summary>
        /// Initializes a new instance of the RuntimesSortingPaginationFilter
        /// class.
        /// </summary>
        public RuntimesSortingPaginationFilter()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the RuntimesSortingPaginationFilter
        /// class.
        /// </summary>
        public RuntimesSortingPaginationFilter(RuntimesSortingPaginationFilterOrderBy? orderBy = default(RuntimesSortingPaginationFilterOrderBy?), RuntimesSortingPaginationFilterDirection? direction = default(RuntimesSortingPaginationFilterDirection?), string searchParam = default(string), int? pageSize = default(int?), int? pageNo = default(int?), int? tenantId = default(int?), IList<long?> organizationUnitIds = default(IList<long?>), int? timeFrameMinutes = default(int?), IList<long?> entityIds = default(IList<long?>))
        {
            // Any subset of arguments may be passed; those omitted stay null and are therefore
            // skipped by Validate.
            OrderBy = orderBy;
            Direction = direction;
            SearchParam = searchParam;
            PageSize = pageSize;
            PageNo = pageNo;
            // TenantId and OrganizationUnitIds have private setters, so they can't be reassigned
            // from outside the class after construction. This constructor is where the shown code
            // assigns them.
            TenantId = tenantId;
            OrganizationUnitIds = organizationUnitIds;
            TimeFrameMinutes = timeFrameMinutes;
            // EntityIds, like OrganizationUnitIds, is stored by reference and never checked, so an
            // empty or null list is allowed.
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
        public RuntimesSortingPaginationFilterOrderBy? OrderBy { get; set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public RuntimesSortingPaginationFilterDirection? Direction { get; set; }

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
            // Page size bounds are 1 to 1000 inclusive. With PageSize = 1000 both checks pass,
            // 1001 fails here with the limit 1000, and null passes because lifted comparisons with
            // null are false.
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
            // PageNo rejects only negative values, so 0 is valid.
            if (PageNo < 0)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "PageNo", 0);
            }
            if (TenantId > 2147483647)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "TenantId", 2147483647);
            }
            // A tenant id must be positive: 1 passes, while 0 throws InclusiveMinimum with the
            // limit 1.
            if (TenantId < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "TenantId", 1);
            }
            // The window runs from 1 to 1440 minutes inclusive. With PageNo = -1 and
            // TimeFrameMinutes = 2000, the PageNo error is the one thrown, since the checks stop
            // at the first failure.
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
