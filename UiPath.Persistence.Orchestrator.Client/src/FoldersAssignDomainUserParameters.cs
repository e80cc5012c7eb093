using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation FoldersAssignDomainUser
    /// </summary>
    public class FoldersAssignDomainUserParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersAssignDomainUserParameters" /> class.
        /// </summary>
        public FoldersAssignDomainUserParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersAssignDomainUserParameters" /> class.
        /// </summary>
        /// <param name="assignment">
        /// </param>
        public FoldersAssignDomainUserParameters(DomainUserAssignmentDto assignment = default(DomainUserAssignmentDto))
        {
            // No Validate method exists here, so the nested assignment is not checked on the
            // client, unlike the subscription wrappers.
            Assignment = assignment;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "assignment")]
        public DomainUserAssignmentDto Assignment { get; set; }
    }
}
