namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public class PagedDataQueueSlaPredictionRow
    {
        /// <summary>
        /// Initializes a new instance of the PagedDataQueueSlaPredictionRow class.
        /// </summary>
        public PagedDataQueueSlaPredictionRow()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PagedDataQueueSlaPredictionRow class.
        /// </summary>
        public PagedDataQueueSlaPredictionRow(IList<QueueSlaPredictionRow> data = null, long? total = default(long?))
        {
            Data = data;
            Total = total;
        }

        /// <summary>
        /// Gets or sets the records of the requested page
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public IList<QueueSlaPredictionRow> Data { get; set; }

        /// <summary>
        /// Gets or sets the total number of records available
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public long? Total { get; set; }

    }
}
