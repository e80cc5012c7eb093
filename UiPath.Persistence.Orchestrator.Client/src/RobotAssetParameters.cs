/*
 * Pairs a robot key with an asset name for an asset request, serialized as robotKey and assetName.
 * Both default to null and there is no Validate method, so any combination, including both null,
 * is serialized as given.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Robot asset parameters.
    /// </summary>
    public partial class RobotAssetParameters
    {
        /// <summary>
        /// Initializes a new instance of the RobotAssetParameters class.
        /// </summary>
        public RobotAssetParameters()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the RobotAssetParameters class.
        /// </summary>
        /// <param name="robotKey">Robot key.</param>
        /// <param name="assetName">Asset name.</param>
        public RobotAssetParameters(string robotKey = default(string), string assetName = default(string))
        {
            // The arguments are optional and independent: passing only robotKey leaves AssetName
            // null. CustomInit runs after both assignments.
            RobotKey = robotKey;
            AssetName = assetName;
            CustomInit();
        }

        /// <summary>
        /// Hook for custom initialization.
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets robot key.
        /// </summary>
        [JsonProperty(PropertyName = "robotKey")]
        public string RobotKey { get; set; }

        /// <summary>
        /// Gets or sets asset name.
        /// </summary>
        [JsonProperty(PropertyName = "assetName")]
        public string AssetName { get; set; }

    }
}
