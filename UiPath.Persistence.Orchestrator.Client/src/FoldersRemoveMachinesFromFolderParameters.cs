using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation FoldersRemoveMachinesFromFolder
    /// </summary>
    public class FoldersRemoveMachinesFromFolderParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersRemoveMachinesFromFolderParameters" /> class.
        /// </summary>
        public FoldersRemoveMachinesFromFolderParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersRemoveMachinesFromFolderParameters" /> class.
        /// </summary>
        /// <param name="machineIds">
        /// </param>
        public FoldersRemoveMachinesFromFolderParameters(IList<long?> machineIds)
        {
            // The list is required by the constructor and stored by reference, not copied.
            MachineIds = machineIds;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "machineIds")]
        public IList<long?> MachineIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only a null list is rejected. An empty list or null ids inside it pass, and the
            // server sees exactly what was given.
            if (MachineIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "MachineIds");
            }
        }
    }
}
