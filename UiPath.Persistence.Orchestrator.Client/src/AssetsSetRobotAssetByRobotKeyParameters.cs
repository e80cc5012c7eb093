using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation AssetsSetRobotAssetByRobotKey
    /// </summary>
    public class AssetsSetRobotAssetByRobotKeyParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="AssetsSetRobotAssetByRobotKeyParameters" /> class.
        /// </summary>
        public AssetsSetRobotAssetByRobotKeyParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="AssetsSetRobotAssetByRobotKeyParameters" /> class.
        /// </summary>
        /// <param name="robotKey">
        /// </param>
        /// <param name="robotAsset">
        /// </param>
        public AssetsSetRobotAssetByRobotKeyParameters(string robotKey = default(string), RobotAssetDto robotAsset = default(RobotAssetDto))
        {
            // Both arguments are optional, so an instance can hold a null key, a null asset, or
            // both.
            RobotKey = robotKey;
            RobotAsset = robotAsset;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "robotKey")]
        public string RobotKey { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "robotAsset")]
        public RobotAssetDto RobotAsset { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // A null RobotAsset is accepted, and only an asset that is present gets checked.
            // RobotKey is never validated here.
            if (RobotAsset != null)
            {
                // The nested asset applies its own rules, and any ValidationException it throws
                // passes straight to the caller.
                RobotAsset.Validate();
            }
        }
    }
}
