namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System;

    public partial class FilterClause
    {
        /// <summary>
        /// Initializes a new instance of the FilterClause class.
        /// </summary>
        public FilterClause()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the FilterClause class.
        /// </summary>
        /// <param name="expression">Expression for the Filter
        /// clause</param>
        /// <param name="rangeVariable">Range variable for the Filter
        /// clause</param>
        /// <param name="itemType">Item type for the Filter
        /// clause</param>
        public FilterClause(SingleValueNode expression = default(SingleValueNode),
            RangeVariable rangeVariable = default(RangeVariable),
            IEdmTypeReference itemType = default(IEdmTypeReference))
        {
            Expression = expression;
            RangeVariable = rangeVariable;
            ItemType = itemType;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets expression for the Filter clause
        /// </summary>
        [JsonProperty(PropertyName = "Expression")]
        public SingleValueNode Expression { get; private set; }

        /// <summary>
        /// Gets range variable for the Filter clause
        /// </summary>
        [JsonProperty(PropertyName = "RangeVariable")]
        public RangeVariable RangeVariable { get; private set; }

        /// <summary>
        /// Gets item type for the Filter clause
        /// </summary>
        [JsonProperty(PropertyName = "ItemType")]
        public IEdmTypeReference ItemType { get; private set; }
    }
}
