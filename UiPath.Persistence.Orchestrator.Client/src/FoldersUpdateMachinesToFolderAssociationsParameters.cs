using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation
    /// FoldersUpdateMachinesToFolderAssociations
    /// </summary>
    public class FoldersUpdateMachinesToFolderAssociationsParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersUpdateMachinesToFolderAssociationsParameters" /> class.
        /// </summary>
        public FoldersUpdateMachinesToFolderAssociationsParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersUpdateMachinesToFolderAssociationsParameters" /> class.
        /// </summary>
        /// <param name="associations">
        /// </param>
        public FoldersUpdateMachinesToFolderAssociationsParameters(MachinesFolderAssociationsDto associations = default(MachinesFolderAssociationsDto))
        {
            // No Validate method exists here, so the nested associations object is not checked on
            // the client, unlike the subscription wrappers.
            Associations = associations;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "associations")]
        public MachinesFolderAssociationsDto Associations { get; set; }
    }
}
