namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public partial class FilterQueryOption
    {
        /// <summary>
        /// Initializes a new instance of the FilterQueryOption class.
        /// </summary>
        public FilterQueryOption()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the FilterQueryOption class.
        /// </summary>
        /// <param name="context">The Context to use to validate this query
        /// option.</param>
        /// <param name="validator">The validator associated with this $filter
        /// option.</param>
        /// <param name="filterClause">The $filter query option value
        /// transformed into a semantically bound representation of a $filter
        /// clause.</param>
        /// <param name="rawValue">The $filter query option value as given by
        /// the client.</param>
        public FilterQueryOption(ODataQueryContext context = default(ODataQueryContext),
            object validator = default(object), FilterClause
            filterClause = default(FilterClause), string rawValue = default(string))
        {
            Context = context;
            Validator = validator;
            FilterClause = filterClause;
            RawValue = rawValue;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets the Context to use to validate this query option.
        /// </summary>
        [JsonProperty(PropertyName = "Context")]
        public ODataQueryContext Context { get; private set; }

        /// <summary>
        /// Gets or sets the validator associated with this $filter option.
        /// </summary>
        [JsonProperty(PropertyName = "Validator")]
        public object Validator { get; set; }

        /// <summary>
        /// Gets the $filter query option value transformed into a semantically
        /// bound representation of a $filter clause.
        /// </summary>
        [JsonProperty(PropertyName = "FilterClause")]
        public FilterClause FilterClause { get; private set; }

        /// <summary>
        /// Gets the $filter query option value as given by the client.
        /// </summary>
        [JsonProperty(PropertyName = "RawValue")]
        public string RawValue { get; private set; }
    }
}
