namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public partial class EntityNullableDataProcessHealthStateData
    {
        /// <summary>
        /// Initializes a new instance of the
        /// EntityNullableDataProcessHealthStateData class.
        /// </summary>
        public EntityNullableDataProcessHealthStateData()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// EntityNullableDataProcessHealthStateData class.
        /// </summary>
        /// <param name="entityId">Entity id</param>
        public EntityNullableDataProcessHealthStateData(long?
            entityId = default(long?), ProcessHealthStateData data =
            default(ProcessHealthStateData))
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
        /// Gets or sets process health state data
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public ProcessHealthStateData Data { get; set; }
    }
}
