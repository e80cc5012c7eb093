using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation FoldersAssignMachines
    /// </summary>
    public class FoldersAssignMachinesParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersAssignMachinesParameters" /> class.
        /// </summary>
        public FoldersAssignMachinesParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersAssignMachinesParameters" /> class.
        /// </summary>
        /// <param name="assignments">
        /// </param>
        public FoldersAssignMachinesParameters(MachineAssignmentsDto assignments = default(MachineAssignmentsDto))
        {
            // No Validate method exists here, so the nested assignments are not checked on the
            // client, unlike the subscription wrappers.
            Assignments = assignments;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "assignments")]
        public MachineAssignmentsDto Assignments { get; set; }
    }
}
