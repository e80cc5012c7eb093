using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation EnvironmentsRemoveRobot
    /// </summary>
    public class EnvironmentsRemoveRobotParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="EnvironmentsRemoveRobotParameters" /> class.
        /// </summary>
        public EnvironmentsRemoveRobotParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="EnvironmentsRemoveRobotParameters" /> class.
        /// </summary>
        /// <param name="robotId">
        /// </param>
        public EnvironmentsRemoveRobotParameters(string robotId = default(string))
        {
            // robotId is a string here, unlike the numeric ids in the set-robots wrapper. It is
            // optional, and with no Validate method a null id is not caught.
            RobotId = robotId;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "robotId")]
        public string RobotId { get; set; }
    }
}
