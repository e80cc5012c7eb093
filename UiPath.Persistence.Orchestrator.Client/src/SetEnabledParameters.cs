/*
 * Builds a request body that switches an enabled flag for a list of schedule ids. Both constructor
 * arguments are required in the signature but stored unchecked, and Validate then refuses a null
 * id list.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SetEnabledParameters
    {
        public SetEnabledParameters()
        {
            CustomInit();
        }

        public SetEnabledParameters(System.Collections.Generic.IList<long?> scheduleIds, bool enabled)
        {
            ScheduleIds = scheduleIds;
            Enabled = enabled;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "scheduleIds")]
        public System.Collections.Generic.IList<long?> ScheduleIds { get; set; }

        /// <summary>
        /// Enabled is a non-nullable bool, so it is always written; after the parameterless
        /// constructor it is false.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only a null list throws; an empty list or null ids inside it are accepted.
            if (ScheduleIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "ScheduleIds");
            }
        }
    }
}
