/*
 * Carries the robot id for a robot removal request as a single JSON property named robotId. It has
 * no Validate method, so a null or empty id is sent as given.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Robot parameters.
    /// </summary>
    public partial class RemoveRobotParameters
    {
        /// <summary>
        /// Initializes a new instance of the RemoveRobotParameters class.
        /// </summary>
        public RemoveRobotParameters()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the RemoveRobotParameters class.
        /// </summary>
        /// <param name="robotId">Robot id.</param>
        public RemoveRobotParameters(string robotId = default(string))
        {
            // The id defaults to null and is stored unchanged before the CustomInit hook runs.
            RobotId = robotId;
            CustomInit();
        }

        /// <summary>
        /// Hook for custom initialization.
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets robot id.
        /// </summary>
        [JsonProperty(PropertyName = "robotId")]
        public string RobotId { get; set; }

    }
}
