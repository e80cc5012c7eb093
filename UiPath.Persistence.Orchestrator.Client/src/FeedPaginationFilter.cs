namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;
    using System;

    public partial class FeedPaginationFilter
    {
        /// <summary>
        /// Initializes a new instance of the FeedPaginationFilter class.
        /// </summary>
        public FeedPaginationFilter()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the FeedPaginationFilter class.
        /// </summary>
        /// <param name="afterTimeStamp">Get notifications after this
        /// timestamp</param>
        /// <param name="afterId">Get notifications after this cursor</param>
        /// <param name="beforeTimeStamp">Get notifications before this
        /// timestamp</param>
        /// <param name="beforeId">Get notifications before this
        /// cursor</param>
        /// <param name="limit">Number of notifications</param>
        /// <param name="organizationUnitIds">Organization unit ids</param>
        /// <param name="timeFrameMinutes">Time frame in minutes</param>
        /// <param name="entityIds">Ids of the entities(robots or
        /// processes)</param>
        public FeedPaginationFilter(System.DateTime?
            afterTimeStamp = default(System.DateTime?), long? afterId =
            default(long?), System.DateTime? beforeTimeStamp =
            default(System.DateTime?), long? beforeId = default(long?), int?
            limit = default(int?), int? tenantId = default(int?),
            System.Collections.Generic.IList<long?> organizationUnitIds =
            default(System.Collections.Generic.IList<long?>), int?
            timeFrameMinutes = default(int?), System.Collections.Generic.IList<long?>
            entityIds = default(System.Collections.Generic.IList<long?>))
        {
            AfterTimeStamp = afterTimeStamp;
            AfterId = afterId;
            BeforeTimeStamp = beforeTimeStamp;
            BeforeId = beforeId;
            Limit = limit;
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
        /// Gets or sets get notifications after this timestamp
        /// </summary>
        [JsonProperty(PropertyName = "afterTimeStamp")]
        public System.DateTime? AfterTimeStamp { get; set; }

        /// <summary>
        /// Gets or sets get notifications after this cursor
        /// </summary>
        [JsonProperty(PropertyName = "afterId")]
        public long? AfterId { get; set; }

        /// <summary>
        /// Gets or sets get notifications before this timestamp
        /// </summary>
        [JsonProperty(PropertyName = "beforeTimeStamp")]
        public System.DateTime? BeforeTimeStamp { get; set; }

        /// <summary>
        /// Gets or sets get notifications before this cursor
        /// </summary>
        [JsonProperty(PropertyName = "beforeId")]
        public long? BeforeId { get; set; }

        /// <summary>
        /// Gets or sets number of notifications
        /// </summary>
        [JsonProperty(PropertyName = "limit")]
        public int? Limit { get; set; }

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
            if (AfterId < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "AfterId", 1);
            }
            if (BeforeId < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "BeforeId", 1);
            }
            if (Limit > 1000)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "Limit", 1000);
            }
            if (Limit < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "Limit", 1);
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
