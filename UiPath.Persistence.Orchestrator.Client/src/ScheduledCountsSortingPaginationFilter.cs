/*
 * Carries sort, search, paging, tenant, organization-unit, time-window and entity filters for a
 * scheduled-counts query, each serialized under a camelCase JSON name. Every value is optional.
 * Validate checks ranges only on the numeric values that are present. The constructor never calls
 * Validate, so a caller must run it before sending. TenantId and OrganizationUnitIds have private
 * setters, so they can be given only to the constructor or filled by deserialization.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class ScheduledCountsSortingPaginationFilter
    {
        public ScheduledCountsSortingPaginationFilter()
        {
            CustomInit();
        }

        public ScheduledCountsSortingPaginationFilter(ScheduledCountsSortingPaginationFilterOrderBy? orderBy = default(ScheduledCountsSortingPaginationFilterOrderBy?), ScheduledCountsSortingPaginationFilterDirection? direction = default(ScheduledCountsSortingPaginationFilterDirection?), string searchParam = default(string), int? pageSize = default(int?), int? pageNo = default(int?), int? tenantId = default(int?), System.Collections.Generic.IList<long?> organizationUnitIds = default(System.Collections.Generic.IList<long?>), int? timeFrameMinutes = default(int?), System.Collections.Generic.IList<long?> entityIds = default(System.Collections.Generic.IList<long?>))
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
            // CustomInit runs after every assignment, so an implementation in another part of this
            // partial class sees the filled properties; with no implementation the call does
            // nothing.
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "orderBy")]
        public ScheduledCountsSortingPaginationFilterOrderBy? OrderBy { get; set; }

        [JsonProperty(PropertyName = "direction")]
        public ScheduledCountsSortingPaginationFilterDirection? Direction { get; set; }

        [JsonProperty(PropertyName = "searchParam")]
        public string SearchParam { get; set; }

        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { get; set; }

        [JsonProperty(PropertyName = "pageNo")]
        public int? PageNo { get; set; }

        /// <summary>
        /// TenantId cannot be assigned after construction, so a tenant filter must be passed to the
        /// constructor.
        /// </summary>
        [JsonProperty(PropertyName = "tenantId")]
        public int? TenantId { get; private set; }

        /// <summary>
        /// Validate never looks at either id list, so a null or empty OrganizationUnitIds or
        /// EntityIds passes.
        /// </summary>
        [JsonProperty(PropertyName = "organizationUnitIds")]
        public System.Collections.Generic.IList<long?> OrganizationUnitIds { get; private set; }

        [JsonProperty(PropertyName = "timeFrameMinutes")]
        public int? TimeFrameMinutes { get; set; }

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
            // A comparison with a null int? is false, so an unset PageSize passes both bounds; a
            // set value must be 1 to 1000, so 1000 passes and 1001 throws InclusiveMaximum.
            if (PageSize > 1000) {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "PageSize", 1000);
            }
            if (PageSize < 1) {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "PageSize", 1);
            }
            if (PageNo > int.MaxValue) {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "PageNo", int.MaxValue);
            }
            // PageNo may be 0, while -1 throws InclusiveMinimum.
            if (PageNo < 0) {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "PageNo", 0);
            }
            if (TenantId > int.MaxValue) {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "TenantId", int.MaxValue);
            }
            // A TenantId that is present must be at least 1, so 0 is refused.
            if (TenantId < 1) {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "TenantId", 1);
            }
            // TimeFrameMinutes must be 1 to 1440 when set. The checks run in order and the first
            // failure throws, so with PageSize 0 and TimeFrameMinutes 2000 only the PageSize error
            // is reported.
            if (TimeFrameMinutes > 1440) {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "TimeFrameMinutes", 1440);
            }
            if (TimeFrameMinutes < 1) {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "TimeFrameMinutes", 1);
            }
        }
    }
}
