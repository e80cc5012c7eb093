using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines the TestSetSchedulesSetEnabledParameters model.
    /// </summary>
    public class TestSetSchedulesSetEnabledParameters
    {
        /// <summary>
        /// Initializes a new instance of the
        /// TestSetSchedulesSetEnabledParameters class.
        /// </summary>
        public TestSetSchedulesSetEnabledParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// TestSetSchedulesSetEnabledParameters class.
        /// </summary>
        public TestSetSchedulesSetEnabledParameters(bool enabled, System.Collections.Generic.IList<long?> testSetScheduleIds)
        {
            // Enabled always serializes, so leaving it unset sends false and disables the listed
            // schedules rather than leaving them alone.
            Enabled = enabled;
            TestSetScheduleIds = testSetScheduleIds;
        }

        /// <summary>
        /// Gets or sets the Enabled property.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the TestSetScheduleIds property.
        /// </summary>
        [JsonProperty(PropertyName = "testSetScheduleIds")]
        public System.Collections.Generic.IList<long?> TestSetScheduleIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // A null id list fails before any request is built; an empty list or null ids inside
            // it are not checked.
            if (TestSetScheduleIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "TestSetScheduleIds");
            }
        }
    }
}
