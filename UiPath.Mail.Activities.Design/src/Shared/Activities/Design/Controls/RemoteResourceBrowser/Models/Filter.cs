using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Interfaces;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models
{
    public class Filter : IFilter
    {
        /// <summary>
        /// <remarks>
        /// For the filter values, please review https://docs.microsoft.com/en-us/graph/query-parameters#filter-parameter.
        /// </remarks>
        /// </summary>
        /// <param name="name"> The name of the item that is going to be displayed as filter in the combobox. </param>
        /// <param name="value"> the filter string. </param>
        public Filter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }

        public override string ToString()
        {
           return Name;
        }
    }
}
