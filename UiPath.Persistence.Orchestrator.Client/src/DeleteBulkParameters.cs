namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public partial class DeleteBulkParameters
    {
        /// <summary>
        /// Initializes a new instance of the DeleteBulkParameters class.
        /// </summary>
        public DeleteBulkParameters()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the DeleteBulkParameters class.
        /// </summary>
        /// <param name="queueItems">Queue item ids and keys to be
        /// deleted</param>
        public DeleteBulkParameters(System.Collections.Generic.IList<LongVersionedEntity> queueItems = default(System.Collections.Generic.IList<LongVersionedEntity>))
        {
            QueueItems = queueItems;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets queue item ids and keys to be deleted
        /// </summary>
        [JsonProperty(PropertyName = "queueItems")]
        public System.Collections.Generic.IList<LongVersionedEntity> QueueItems { get; set; }
    }
}
