namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public class PagedDataRobotDetailsRow
    {
        /// <summary>
        /// Initializes a new instance of the PagedDataRobotDetailsRow class.
        /// </summary>
        public PagedDataRobotDetailsRow()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PagedDataRobotDetailsRow class.
        /// </summary>
        public PagedDataRobotDetailsRow(IList<RobotDetailsRow> data = null, long? total = default(long?))
        {
            Data = data;
            Total = total;
        }

        /// <summary>
        /// Gets or sets the records of the requested page
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public IList<RobotDetailsRow> Data { get; set; }

        /// <summary>
        /// Gets or sets the total number of records available
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public long? Total { get; set; }

    }
}
