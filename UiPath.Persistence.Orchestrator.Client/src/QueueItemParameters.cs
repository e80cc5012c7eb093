namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// A queue item for an enqueue action
    /// </summary>
    public class QueueItemParameters
    {
        /// <summary>
        /// Initializes a new instance of the QueueItemParameters class.
        /// </summary>
        public QueueItemParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the QueueItemParameters class.
        /// </summary>
        public QueueItemParameters(QueueItemDataDto itemData = default(QueueItemDataDto))
        {
            ItemData = itemData;
        }

        /// <summary>
        /// Gets or sets the queue item to enqueue
        /// </summary>
        [JsonProperty(PropertyName = "itemData")]
        public QueueItemDataDto ItemData { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            if (ItemData != null)
            {
                ItemData.Validate();
            }
        }
    }
}
