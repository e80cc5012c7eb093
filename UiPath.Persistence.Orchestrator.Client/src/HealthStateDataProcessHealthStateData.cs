namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;
    using System;

    public partial class HealthStateDataProcessHealthStateData
    {
        /// <summary>
        /// Initializes a new instance of the
        /// HealthStateDataProcessHealthStateData class.
        /// </summary>
        public HealthStateDataProcessHealthStateData()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// HealthStateDataProcessHealthStateData class.
        /// </summary>
        /// <param name="data">List of entities</param>
        /// <param name="timeStamp">Time stamp of request</param>
        /// <param name="total">Total number of entities</param>
        public HealthStateDataProcessHealthStateData(System.Collections.Generic.IList<EntityNullableDataProcessHealthStateData>
            data = default(System.Collections.Generic.IList<EntityNullableDataProcessHealthStateData>),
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
        public System.Collections.Generic.IList<EntityNullableDataProcessHealthStateData> Data { get; set; }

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
