using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines the TestCaseDefinitionsBulkDeleteParameters model.
    /// </summary>
    public class TestCaseDefinitionsBulkDeleteParameters
    {
        /// <summary>
        /// Initializes a new instance of the
        /// TestCaseDefinitionsBulkDeleteParameters class.
        /// </summary>
        public TestCaseDefinitionsBulkDeleteParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// TestCaseDefinitionsBulkDeleteParameters class.
        /// </summary>
        public TestCaseDefinitionsBulkDeleteParameters(System.Collections.Generic.IList<long?> testCaseDefinitionIds)
        {
            // The list itself is required by Validate, but its entries are nullable longs, and an
            // empty list passes validation unchanged.
            TestCaseDefinitionIds = testCaseDefinitionIds;
        }

        /// <summary>
        /// Gets or sets the TestCaseDefinitionIds property.
        /// </summary>
        [JsonProperty(PropertyName = "testCaseDefinitionIds")]
        public System.Collections.Generic.IList<long?> TestCaseDefinitionIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only a null list is rejected here; empty lists, null entries and duplicate ids all
            // get through to the server.
            if (TestCaseDefinitionIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "TestCaseDefinitionIds");
            }
        }
    }
}
