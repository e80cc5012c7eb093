namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;
    using System;

    public partial class FinishedJobsSortingPaginationFilter
    {
        /// <summary>
        /// Initializes a new instance of the
        /// FinishedJobsSortingPaginationFilter class.
        /// </summary>
        public FinishedJobsSortingPaginationFilter()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// FinishedJobsSortingPaginationFilter class.
        /// </summary>
        /// <param name="orderBy">Sorting field name. Valid values: EndTime,
        /// Status, StartTime, Duration, RobotName,
        /// MachineName</param>
        /// <param name="direction">Sorting direction. Valid values: Asc,
        /// Desc</param>
        /// <param name="searchParam">Search criteria</param>
        /// <param name="pageSize">Page size - number of rows on one
        /// page</param>
        /// <param name="pageNo">Page no - index of page starting at 0. Inoder
        /// to be compatible with angular library offset must be passed in
        /// request, else olways front page will be
        /// returned.</param>
        /// <param name="organizationUnitIds">Organization unit ids</param>
        /// <param name="timeFrameMinutes">Time frame in minutes</param>
        /// <param name="entityIds">Ids of the entities(robots or
        /// processes)</param>
        public FinishedJobsSortingPaginationFilter(System.Nullable<FinishedJobsSortingPaginationFilterOrderBy>
            orderBy = default(System.Nullable<FinishedJobsSortingPaginationFilterOrderBy>),
            System.Nullable<FinishedJobsSortingPaginationFilterDirection>
            direction = default(System.Nullable<FinishedJobsSortingPaginationFilterDirection>),
            string searchParam = default(string), int? pageSize = default(int?),
            int? pageNo = default(int?), int? tenantId = default(int?),
            System.Collections.Generic.IList<long?> organizationUnitIds =
            default(System.Collections.Generic.IList<long?>), int?
            timeFrameMinutes = default(int?), System.Collections.Generic.IList<long?>
            entityIds = default(System.Collections.Generic.IList<long?>))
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
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets sorting field name. Valid values: EndTime, Status,
        /// StartTime, Duration, RobotName, MachineName. Possible values
        /// include: 'EndTime', 'Status', 'StartTime', 'Duration', 'RobotName',
        /// 'MachineName'
        /// </summary>
        [JsonProperty(PropertyName = "orderBy")]
        public System.Nullable<FinishedJobsSortingPaginationFilterOrderBy>
            OrderBy { get; set; }

        /// <summary>
        /// Gets or sets sorting direction. Valid values: Asc, Desc. Possible
        /// values include: 'Asc', 'Desc'
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public System.Nullable<FinishedJobsSortingPaginationFilterDirection>
            Direction { get; set; }

        /// <summary>
        /// Gets or sets search criteria
        /// </summary>
        [JsonProperty(PropertyName = "searchParam")]
        public string SearchParam { get; set; }

        /// <summary>
        /// Gets or sets page size - number of rows on one page
        /// </summary>
        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { get; set; }

        /// <summary>
        /// Gets or sets page no - index of page starting at 0. Inoder to be
        /// compatible with angular library offset must be passed in request,
        /// else olways front page will be returned.
        /// </summary>
        [JsonProperty(PropertyName = "pageNo")]
        public int? PageNo { get; set; }

        /// <summary>
        /// Gets the id of the tenants , null for all the tenants
        /// </summary>
        [JsonProperty(PropertyName = "tenantId")]
        public int? TenantId { get; private set; }

        /// <summary>
        /// Gets organization unit ids
        /// </summary>
        [JsonProperty(PropertyName = "organizationUnitIds")]
        public System.Collections.Generic.IList<long?> OrganizationUnitIds { get; private set; }

        /// <summary>
        /// Gets or sets time frame in minutes
        /// </summary>
        [JsonProperty(PropertyName = "timeFrameMinutes")]
        public int? TimeFrameMinutes { get; set; }

        /// <summary>
        /// Gets or sets ids of the entities(robots or processes)
        /// </summary>
        [JsonProperty(PropertyName = "entityIds")]
        public System.Collections.Generic.IList<long?> EntityIds { get; set; }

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
            if (PageNo > int.MaxValue)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "PageNo", int.MaxValue);
            }
            if (PageNo < 0)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "PageNo", 0);
            }
            if (TenantId > int.MaxValue)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "TenantId", int.MaxValue);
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
