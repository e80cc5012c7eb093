namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public partial class EntityNullableDataQueueSlaStatusOverviewRow
    {
        /// <summary>
        /// Initializes a new instance of the
        /// EntityNullableDataQueueSlaStatusOverviewRow class.
        /// </summary>
        public EntityNullableDataQueueSlaStatusOverviewRow()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// EntityNullableDataQueueSlaStatusOverviewRow class.
        /// </summary>
        /// <param name="entityId">Entity id</param>
        public EntityNullableDataQueueSlaStatusOverviewRow(long?
            entityId = default(long?), QueueSlaStatusOverviewRow data =
            default(QueueSlaStatusOverviewRow))
        {
            EntityId = entityId;
            Data = data;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets entity id
        /// </summary>
        [JsonProperty(PropertyName = "entityId")]
        public long? EntityId { get; set; }

        /// <summary>
        /// Gets or sets sLA overview for queue
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public QueueSlaStatusOverviewRow Data { get; set; }
    }
}
