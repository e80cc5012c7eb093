/*
 * Wraps the list of robot ids for a bulk delete request, serialized as robotIds. Validate only
 * demands that the list exists: an empty list, null entries or repeated ids all pass.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public partial class RobotsDeleteBulk
    {
        /// <summary>
        /// Initializes a new instance of the RobotsDeleteBulk class.
        /// </summary>
        public RobotsDeleteBulk()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the RobotsDeleteBulk class.
        /// </summary>
        public RobotsDeleteBulk(IList<long?> robotIds)
        {
            // Stores the caller's list reference, so items added to that list afterwards are still
            // included when the object is serialized.
            RobotIds = robotIds;
            CustomInit();
        }

        /// <summary>
        /// Hook for custom initialization.
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "robotIds")]
        public IList<long?> RobotIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // The parameterless constructor leaves RobotIds null, so this throws CannotBeNull
            // unless a list is assigned first.
            if (RobotIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "RobotIds");
            }
        }
    }
}
