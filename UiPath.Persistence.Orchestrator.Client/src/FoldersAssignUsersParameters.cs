using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation FoldersAssignUsers
    /// </summary>
    public class FoldersAssignUsersParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersAssignUsersParameters" /> class.
        /// </summary>
        public FoldersAssignUsersParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersAssignUsersParameters" /> class.
        /// </summary>
        /// <param name="assignments">
        /// </param>
        public FoldersAssignUsersParameters(UserAssignmentsDto assignments = default(UserAssignmentsDto))
        {
            // No Validate method exists here, so the nested assignments are not checked on the
            // client, unlike the subscription wrappers.
            Assignments = assignments;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "assignments")]
        public UserAssignmentsDto Assignments { get; set; }
    }
}
