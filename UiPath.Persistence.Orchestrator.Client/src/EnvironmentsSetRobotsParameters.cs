using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation EnvironmentsSetRobots
    /// </summary>
    public class EnvironmentsSetRobotsParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="EnvironmentsSetRobotsParameters" /> class.
        /// </summary>
        public EnvironmentsSetRobotsParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="EnvironmentsSetRobotsParameters" /> class.
        /// </summary>
        /// <param name="addedRobotIds">
        /// </param>
        /// <param name="removedRobotIds">
        /// </param>
        public EnvironmentsSetRobotsParameters(IList<long?> addedRobotIds, IList<long?> removedRobotIds)
        {
            // Both lists are required by the constructor and stored by reference, not copied.
            AddedRobotIds = addedRobotIds;
            RemovedRobotIds = removedRobotIds;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "addedRobotIds")]
        public IList<long?> AddedRobotIds { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "removedRobotIds")]
        public IList<long?> RemovedRobotIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Null lists are rejected but empty ones pass, so two empty lists make a valid
            // request. An id that appears in both lists is not detected here.
            if (AddedRobotIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "AddedRobotIds");
            }
            // This check runs after AddedRobotIds, so when both lists are null the exception names
            // AddedRobotIds.
            if (RemovedRobotIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "RemovedRobotIds");
            }
        }
    }
}
