using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation
    /// ExecutionMediaDeleteMediaByJobId
    /// </summary>
    public class ExecutionMediaDeleteMediaByJobIdParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="ExecutionMediaDeleteMediaByJobIdParameters" /> class.
        /// </summary>
        public ExecutionMediaDeleteMediaByJobIdParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="ExecutionMediaDeleteMediaByJobIdParameters" /> class.
        /// </summary>
        /// <param name="jobId">
        /// </param>
        public ExecutionMediaDeleteMediaByJobIdParameters(long jobId)
        {
            // jobId is a non-nullable long, so Validate has nothing to check. The parameterless
            // constructor leaves it 0, and 0 is sent as is.
            JobId = jobId;
        }


        /// <summary>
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
