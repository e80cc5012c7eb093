/*
 * Builds a request body with one user id and an optional list of LongVersionedEntity references
 * for a bulk reviewer request.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SetReviewerBulkParameters
    {
        public SetReviewerBulkParameters()
        {
            CustomInit();
        }

        public SetReviewerBulkParameters(long userId, System.Collections.Generic.IList<LongVersionedEntity> queueItems = default(System.Collections.Generic.IList<LongVersionedEntity>))
        {
            // The user id is taken as given; no range check follows.
            UserId = userId;
            QueueItems = queueItems;
            CustomInit();
        }

        partial void CustomInit();

        /// <summary>
        /// UserId is a non-nullable long, so it is always serialized, as 0 when the parameterless
        /// constructor was used.
        /// </summary>
        [JsonProperty(PropertyName = "userId")]
        public long UserId { get; set; }

        /// <summary>
        /// QueueItems is optional and may be left null.
        /// </summary>
        [JsonProperty(PropertyName = "queueItems")]
        public System.Collections.Generic.IList<LongVersionedEntity> QueueItems { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="Microsoft.Rest.ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
        }
    }
}
