namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public partial class EntityNullableDataQueueHealthStateData
    {
        /// <summary>
        /// Initializes a new instance of the
        /// EntityNullableDataQueueHealthStateData class.
        /// </summary>
        public EntityNullableDataQueueHealthStateData()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// EntityNullableDataQueueHealthStateData class.
        /// </summary>
        /// <param name="entityId">Entity id</param>
        public EntityNullableDataQueueHealthStateData(long?
            entityId = default(long?), QueueHealthStateData data =
            default(QueueHealthStateData))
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
        /// Gets or sets queue health state data
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public QueueHealthStateData Data { get; set; }
    }
}
