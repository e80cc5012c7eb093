namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// An item for a raise alert action
    /// </summary>
    public class RaiseAlertParameters
    {
        /// <summary>
        /// Initializes a new instance of the RaiseAlertParameters class.
        /// </summary>
        public RaiseAlertParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RaiseAlertParameters class.
        /// </summary>
        public RaiseAlertParameters(ProcessAlertDto processAlert = default(ProcessAlertDto))
        {
            ProcessAlert = processAlert;
        }

        /// <summary>
        /// Gets or sets the process alert to raise
        /// </summary>
        [JsonProperty(PropertyName = "processAlert")]
        public ProcessAlertDto ProcessAlert { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            if (ProcessAlert != null)
            {
                ProcessAlert.Validate();
            }
        }
    }
}
