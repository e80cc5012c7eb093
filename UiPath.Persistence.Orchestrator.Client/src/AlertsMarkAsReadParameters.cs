using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation AlertsMarkAsRead
    /// </summary>
    public class AlertsMarkAsReadParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="AlertsMarkAsReadParameters" /> class.
        /// </summary>
        public AlertsMarkAsReadParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="AlertsMarkAsReadParameters" /> class.
        /// </summary>
        /// <param name="ids">
        /// </param>
        public AlertsMarkAsReadParameters(IList<System.Guid?> ids)
        {
            // The list is stored by reference, not copied, so later changes the caller makes to it
            // show up in the request.
            Ids = ids;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "ids")]
        public IList<System.Guid?> Ids { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only a null list is rejected. An empty list passes, and null entries inside the list
            // are not checked.
            if (Ids == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "Ids");
            }
        }
    }
}
