namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public partial class EntityNullableDataRobotHealthStateData
    {
        /// <summary>
        /// Initializes a new instance of the
        /// EntityNullableDataRobotHealthStateData class.
        /// </summary>
        public EntityNullableDataRobotHealthStateData()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// EntityNullableDataRobotHealthStateData class.
        /// </summary>
        /// <param name="entityId">Entity id</param>
        public EntityNullableDataRobotHealthStateData(long?
            entityId = default(long?), RobotHealthStateData data =
            default(RobotHealthStateData))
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
        /// Gets or sets robot health state data
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public RobotHealthStateData Data { get; set; }
    }
}
