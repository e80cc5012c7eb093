/*
 * Builds a request body listing robot ids to add and robot ids to remove in one request. Both
 * lists are required. The constructor only stores them, and Validate refuses either one being
 * null, checking the added list first.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SetRobotsParameters
    {
        public SetRobotsParameters()
        {
            CustomInit();
        }

        public SetRobotsParameters(System.Collections.Generic.IList<long?> addedRobotIds, System.Collections.Generic.IList<long?> removedRobotIds)
        {
            AddedRobotIds = addedRobotIds;
            RemovedRobotIds = removedRobotIds;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "addedRobotIds")]
        public System.Collections.Generic.IList<long?> AddedRobotIds { get; set; }

        [JsonProperty(PropertyName = "removedRobotIds")]
        public System.Collections.Generic.IList<long?> RemovedRobotIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // A null AddedRobotIds throws before RemovedRobotIds is looked at, so when both are
            // null only AddedRobotIds is named.
            if (AddedRobotIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "AddedRobotIds");
            }
            // Empty lists pass, and an id placed in both lists is not detected here.
            if (RemovedRobotIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "RemovedRobotIds");
            }
        }
    }
}
