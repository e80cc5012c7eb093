/*
 * Carries the id of the user to remove from a folder, serialized as userId. The id is a
 * non-nullable long, so it always has a value in the JSON; the parameterless constructor leaves it
 * at 0, and Validate performs no checks.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// User parameters.
    /// </summary>
    public partial class RemoveUserFromFolderParameters
    {
        /// <summary>
        /// Initializes a new instance of the RemoveUserFromFolderParameters
        /// class.
        /// </summary>
        public RemoveUserFromFolderParameters()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the RemoveUserFromFolderParameters
        /// class.
        /// </summary>
        /// <param name="userId">User id.</param>
        public RemoveUserFromFolderParameters(long userId)
        {
            // The constructor requires the id, with no default, and stores it before CustomInit
            // runs.
            UserId = userId;
            CustomInit();
        }

        /// <summary>
        /// Hook for custom initialization.
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets user id.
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
