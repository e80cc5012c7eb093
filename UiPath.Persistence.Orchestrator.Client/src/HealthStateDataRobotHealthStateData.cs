namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;
    using System;

    public partial class HealthStateDataRobotHealthStateData
    {
        /// <summary>
        /// Initializes a new instance of the
        /// HealthStateDataRobotHealthStateData class.
        /// </summary>
        public HealthStateDataRobotHealthStateData()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// HealthStateDataRobotHealthStateData class.
        /// </summary>
        /// <param name="data">List of entities</param>
        /// <param name="timeStamp">Time stamp of request</param>
        /// <param name="total">Total number of entities</param>
        public HealthStateDataRobotHealthStateData(System.Collections.Generic.IList<EntityNullableDataRobotHealthStateData>
            data = default(System.Collections.Generic.IList<EntityNullableDataRobotHealthStateData>),
            System.DateTime? timeStamp = default(System.DateTime?), long?
            total = default(long?))
        {
            Data = data;
            TimeStamp = timeStamp;
            Total = total;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets list of entities
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public System.Collections.Generic.IList<EntityNullableDataRobotHealthStateData> Data { get; set; }

        /// <summary>
        /// Gets or sets time stamp of request
        /// </summary>
        [JsonProperty(PropertyName = "timeStamp")]
        public System.DateTime? TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets total number of entities
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public long? Total { get; set; }
    }
}
