using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation FoldersRemoveUserFromFolder
    /// </summary>
    public class FoldersRemoveUserFromFolderParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersRemoveUserFromFolderParameters" /> class.
        /// </summary>
        public FoldersRemoveUserFromFolderParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FoldersRemoveUserFromFolderParameters" /> class.
        /// </summary>
        /// <param name="userId">
        /// </param>
        public FoldersRemoveUserFromFolderParameters(long userId)
        {
            // userId is a non-nullable long, so Validate has nothing to check. The parameterless
            // constructor leaves it 0, and 0 is sent as is.
            UserId = userId;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "userId")]
        public long UserId { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
        }
    }
}
