/*
 * Carries the job key for a job resume request, serialized as jobKey, and requires that key to be
 * present. The parameterless constructor leaves JobKey null, so Validate throws unless the key is
 * set afterwards.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Job parameters.
    /// </summary>
    public partial class ResumeParameters
    {
        /// <summary>
        /// Initializes a new instance of the ResumeParameters class.
        /// </summary>
        public ResumeParameters()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the ResumeParameters class.
        /// </summary>
        /// <param name="jobKey">Job key.</param>
        public ResumeParameters(string jobKey)
        {
            // The key is stored as given; nothing is checked until Validate is called.
            JobKey = jobKey;
            CustomInit();
        }

        /// <summary>
        /// Hook for custom initialization.
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets job key.
        /// </summary>
        [JsonProperty(PropertyName = "jobKey")]
        public string JobKey { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only null is rejected, so an empty string passes. A null key throws a
            // ValidationException with the CannotBeNull rule naming JobKey.
            if (JobKey == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "JobKey");
            }
        }
    }
}
