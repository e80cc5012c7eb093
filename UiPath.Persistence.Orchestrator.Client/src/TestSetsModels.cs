using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines the TestSetsGetInputArgumentsSelectionParameters model.
    /// </summary>
    public class TestSetsGetInputArgumentsSelectionParameters
    {
        /// <summary>
        /// Initializes a new instance of the
        /// TestSetsGetInputArgumentsSelectionParameters class.
        /// </summary>
        public TestSetsGetInputArgumentsSelectionParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// TestSetsGetInputArgumentsSelectionParameters class.
        /// </summary>
        public TestSetsGetInputArgumentsSelectionParameters(System.Collections.Generic.IList<EntryPointReleaseVersionDto> entryPointsList = default(System.Collections.Generic.IList<EntryPointReleaseVersionDto>))
        {
            // The list is optional and not validated, so a null list, an empty list or null
            // entries are all passed through as given.
            EntryPointsList = entryPointsList;
        }

        /// <summary>
        /// Gets or sets the EntryPointsList property.
        /// </summary>
        [JsonProperty(PropertyName = "entryPointsList")]
        public System.Collections.Generic.IList<EntryPointReleaseVersionDto> EntryPointsList { get; set; }

    }

    /// <summary>
    /// Defines the TestSetsGetPackagesSelectionParameters model.
    /// </summary>
    public class TestSetsGetPackagesSelectionParameters
    {
        /// <summary>
        /// Initializes a new instance of the
        /// TestSetsGetPackagesSelectionParameters class.
        /// </summary>
        public TestSetsGetPackagesSelectionParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// TestSetsGetPackagesSelectionParameters class.
        /// </summary>
        public TestSetsGetPackagesSelectionParameters(PackageSelectionFilterDto filter = default(PackageSelectionFilterDto))
        {
            // The filter may be null; unlike the required list models, this type has no Validate
            // method to catch a missing filter.
            Filter = filter;
        }

        /// <summary>
        /// Gets or sets the Filter property.
        /// </summary>
        [JsonProperty(PropertyName = "filter")]
        public PackageSelectionFilterDto Filter { get; set; }

    }

    /// <summary>
    /// Defines the TestSetsGetTestCasesSelectionParameters model.
    /// </summary>
    public class TestSetsGetTestCasesSelectionParameters
    {
        /// <summary>
        /// Initializes a new instance of the
        /// TestSetsGetTestCasesSelectionParameters class.
        /// </summary>
        public TestSetsGetTestCasesSelectionParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// TestSetsGetTestCasesSelectionParameters class.
        /// </summary>
        public TestSetsGetTestCasesSelectionParameters(TestCaseSelectionFilterDto filter = default(TestCaseSelectionFilterDto))
        {
            // No check is made on the filter, so whatever it holds, including null, is sent
            // unchanged.
            Filter = filter;
        }

        /// <summary>
        /// Gets or sets the Filter property.
        /// </summary>
        [JsonProperty(PropertyName = "filter")]
        public TestCaseSelectionFilterDto Filter { get; set; }

    }
}
