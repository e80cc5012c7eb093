using Newtonsoft.Json;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines the TestSetExecutionsGetWorkflowCoveragesParameters model.
    /// </summary>
    public class TestSetExecutionsGetWorkflowCoveragesParameters
    {
        /// <summary>
        /// Initializes a new instance of the
        /// TestSetExecutionsGetWorkflowCoveragesParameters class.
        /// </summary>
        public TestSetExecutionsGetWorkflowCoveragesParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// TestSetExecutionsGetWorkflowCoveragesParameters class.
        /// </summary>
        public TestSetExecutionsGetWorkflowCoveragesParameters(WorkflowCoverageFilterDto filter = default(WorkflowCoverageFilterDto))
        {
            // The filter is optional; when null it is passed on as is, and no validation of it
            // happens in this model.
            Filter = filter;
        }

        /// <summary>
        /// Gets or sets the Filter property.
        /// </summary>
        [JsonProperty(PropertyName = "filter")]
        public WorkflowCoverageFilterDto Filter { get; set; }

    }
}
