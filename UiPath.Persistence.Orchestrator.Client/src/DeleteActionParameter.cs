namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System;

    public partial class DeleteActionParameter
    {
        /// <summary>
        /// Initializes a new instance of the DeleteActionParameter class.
        /// </summary>
        public DeleteActionParameter()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the DeleteActionParameter class.
        /// </summary>
        /// <param name="key">Action key</param>
        /// <param name="forceDelete">Enabled force delete if action has
        /// triggers</param>
        public DeleteActionParameter(long key, bool? forceDelete = default(bool?))
        {
            Key = key;
            ForceDelete = forceDelete;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets action key
        /// </summary>
        [JsonProperty(PropertyName = "key")]
        public long Key { get; set; }

        /// <summary>
        /// Gets or sets enabled force delete if action has triggers
        /// </summary>
        [JsonProperty(PropertyName = "forceDelete")]
        public bool? ForceDelete { get; set; }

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
