/*
 * Holds a select/expand clause as read from JSON: a list of selected items kept as plain objects
 * and an AllSelected flag. Both use capitalized JSON names and private setters, so only the
 * constructor or deserialization fills them.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SelectExpandClause
    {
        public SelectExpandClause()
        {
            CustomInit();
        }

        public SelectExpandClause(System.Collections.Generic.IList<object> selectedItems = default(System.Collections.Generic.IList<object>), bool? allSelected = default(bool?))
        {
            SelectedItems = selectedItems;
            AllSelected = allSelected;
            CustomInit();
        }

        partial void CustomInit();

        /// <summary>
        /// The items are typed as object, so Json.NET keeps each one as the untyped value it read,
        /// not as a model class.
        /// </summary>
        [JsonProperty(PropertyName = "SelectedItems")]
        public System.Collections.Generic.IList<object> SelectedItems { get; private set; }

        [JsonProperty(PropertyName = "AllSelected")]
        public bool? AllSelected { get; private set; }

    }
}
