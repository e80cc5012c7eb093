namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// The versions an update policy may choose from.
    /// </summary>
    public partial class UpdatePolicyAvailableVersionsDto
    {
        /// <summary>
        /// Initializes a new instance of the UpdatePolicyAvailableVersionsDto class.
        /// </summary>
        public UpdatePolicyAvailableVersionsDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the UpdatePolicyAvailableVersionsDto class.
        /// </summary>
        public UpdatePolicyAvailableVersionsDto(IList<string> versions = default(IList<string>))
        {
            Versions = versions;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "Versions")]
        public IList<string> Versions { get; set; }
    }
}
