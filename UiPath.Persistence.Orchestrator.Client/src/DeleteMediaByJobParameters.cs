namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public partial class DeleteMediaByJobParameters
    {
        /// <summary>
        /// Initializes a new instance of the DeleteMediaByJobParameters class.
        /// </summary>
        public DeleteMediaByJobParameters()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the DeleteMediaByJobParameters class.
        /// </summary>
        /// <param name="jobId">Job id</param>
        public DeleteMediaByJobParameters(long jobId)
        {
            JobId = jobId;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets job id
        /// </summary>
        [JsonProperty(PropertyName = "jobId")]
        public long JobId { get; set; }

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
