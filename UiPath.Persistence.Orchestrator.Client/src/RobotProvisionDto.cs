/*
 * Describes a robot to provision: a user name, an open-ended set of execution settings, an
 * optional robot id and an optional robot type. Its JSON names are PascalCase, matching the
 * property names, unlike the camelCase request types nearby. There is no Validate method, so all
 * four values go out unchecked.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public partial class RobotProvisionDto
    {
        /// <summary>
        /// Initializes a new instance of the RobotProvisionDto class.
        /// </summary>
        public RobotProvisionDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the RobotProvisionDto class.
        /// </summary>
        public RobotProvisionDto(string userName = default(string), IDictionary<string, object> executionSettings = default(IDictionary<string, object>), long? robotId = default(long?), RobotProvisionDtoRobotType? robotType = default(RobotProvisionDtoRobotType?))
        {
            // ExecutionSettings holds the caller's dictionary reference, so later changes to that
            // dictionary show up when the object is serialized. Json.NET writes its object values
            // according to their runtime types.
            UserName = userName;
            ExecutionSettings = executionSettings;
            RobotId = robotId;
            RobotType = robotType;
            CustomInit();
        }

        /// <summary>
        /// Hook for custom initialization.
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "ExecutionSettings")]
        public IDictionary<string, object> ExecutionSettings { get; set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "RobotId")]
        public long? RobotId { get; set; }

        /// <summary>
        /// Gets or sets .
        /// </summary>
        [JsonProperty(PropertyName = "RobotType")]
        public RobotProvisionDtoRobotType? RobotType { get; set; }

    }
}
