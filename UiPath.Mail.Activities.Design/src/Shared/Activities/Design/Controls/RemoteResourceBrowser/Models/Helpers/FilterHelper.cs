using System;
using System.Collections.Generic;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Helpers
{
    public static class FilterHelper
    {
        private const char FilterPairSeparator = '>';
        private const char FilterKeyValueSeparator = '|';

        /// <summary>
        /// Parses the filter string and returns a list of Filter entries.
        /// The format for providing the filter entries is the following: <i> "Name1|filter1>Name2|filter2" </i>,
        /// where Name1 and Name2 are the filter names and filter1/filter2 are the filter expressions.
        ///
        /// With the default ">" and "|" separator tokens.
        ///
        /// For the filter values, please review https://docs.microsoft.com/en-us/graph/query-parameters#filter-parameter.
        /// </summary>
        /// <param name="filter"> the filter string to be parsed</param>
        public static List<Filter> GetFiltersList(string filter)
        {
            if (filter is null)
            {
                throw new ArgumentNullException(nameof(filter), $"The provided filter string was null.");
            }

            var list = new List<Filter>();

            var filterPairs = filter.Split(FilterPairSeparator, StringSplitOptions.RemoveEmptyEntries);

            foreach (var filterString in filterPairs)
            {
                // A pair without a key-value separator is both the name and the filter.
                var keyValue = filterString.Split(FilterKeyValueSeparator);
                list.Add(new Filter(keyValue[0], keyValue.Length > 1 ? keyValue[1] : keyValue[0]));
            }

            return list;
        }
    }
}
