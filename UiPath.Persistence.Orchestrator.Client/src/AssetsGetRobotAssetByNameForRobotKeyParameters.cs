using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation AssetsGetRobotAssetByNameForRobotKey
    /// </summary>
    public class AssetsGetRobotAssetByNameForRobotKeyParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="AssetsGetRobotAssetByNameForRobotKeyParameters" /> class.
        /// </summary>
        public AssetsGetRobotAssetByNameForRobotKeyParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="AssetsGetRobotAssetByNameForRobotKeyParameters" /> class.
        /// </summary>
        /// <param name="robotKey">
        /// </param>
        /// <param name="assetName">
        /// </param>
        public AssetsGetRobotAssetByNameForRobotKeyParameters(string robotKey = default(string), string assetName = default(string))
        {
            // Both values are optional and default to null. This wrapper has no Validate method,
            // so a missing robot key or asset name is not caught on the client.
            RobotKey = robotKey;
            AssetName = assetName;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "robotKey")]
        public string RobotKey { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "assetName")]
        public string AssetName { get; set; }
    }
}
