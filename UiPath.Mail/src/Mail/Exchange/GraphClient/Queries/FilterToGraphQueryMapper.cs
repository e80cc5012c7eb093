using System;
using System.Collections.Generic;
using System.Linq;
using UiPath.Mail.Implementation;
using UiPath.Mail.Properties;

namespace UiPath.Mail.Exchange.GraphClient.Queries
{
    /// <summary>
    /// Class used to generate queries to be used with the Microsoft Graph mail API based on given filter params
    /// </summary>
    /// <see cref="https://docs.microsoft.com/en-us/graph/search-query-parameter"/>
    internal static class FilterToGraphQueryMapper
    {
        /// <param name="field">Date field may only be <see cref="MailFilterField.Date"/></param>
        /// <param name="filterOperator">Filter operator. Valid operators for a date filter are <see cref="MailFilterOperator.NewerThan"/>, <see cref="MailFilterOperator.OlderThan"/> and <see cref="MailFilterOperator.Equals"/></param>
        /// <param name="dateFilter">Date filter option</param>
        /// <param name="exactDate">Exact date to compare with emails, applicable only if the dateFilter is <see cref="DateFilterOption.Exact"/></param>
        /// <returns>A Graph query supplied to the get emails actions in order to only return targeted emails</returns>
        public static string BuildDateQuery(MailFilterField field, MailFilterOperator filterOperator, DateFilterOption dateFilter, DateTime exactDate)
        {
            // Equals on a date ignores dateFilter and becomes a range built from exactDate.
            if(filterOperator == MailFilterOperator.Equals)
            {
                return BuildDateEqualsQuery(exactDate);
            }

            // Other operators ignore exactDate. The date templates only fill {0}, so field does
            // not pick a property here.
            string formattedDate = DateFilterOptionMapper.ToGraphFormattedDateString(dateFilter); // YYYY-MM-DD format
            return BuildQuery(DateFilterOperatorToQueryTemplates, field, filterOperator, formattedDate);
        }

        /// <param name="field">The mail email field to query (<see cref="MailFilterField.From"/> / <see cref="MailFilterField.To"/>, etc...)</param>
        /// <param name="filterOperator">The mail email field operator to use (<see cref="MailFilterOperator.Contains"/> / <see cref="MailFilterOperator.NotContains"/>, etc...)</param>
        /// <param name="value">The mail email field value to be filtered by, based on the operator provided (ex: any email address substring when using <see cref="MailFilterOperator.Contains"/>))</param>
        /// <returns>A Graph query supplied to the get emails actions in order to only return targeted emails</returns>
        public static string BuildStringQuery(MailFilterField field, MailFilterOperator filterOperator, string value)
        {
            // Values sit inside single quotes in the templates, so quotes are doubled: O'Brien
            // becomes O''Brien. A null value stays null and formats as an empty string.
            return BuildQuery(StringFilterOperatorToQueryTemplates, field, filterOperator, value?.Replace("'", "''"));
        }

        private static string BuildQuery(Dictionary<MailFilterOperator, string> validOperators, MailFilterField field, MailFilterOperator filterOperator, string value)
        {
            // A negated operator is built from its positive counterpart and then wrapped, e.g.
            // IsNotEmpty on Subject gives "not (subject eq null)".
            if (NeedsNegation(filterOperator))
            {
                MailFilterOperator nonNegatedFilterOperator = NegatedOperatorsToNonNegatedMapping[filterOperator];
                return Negate(BuildQuery(validOperators, field, nonNegatedFilterOperator, value));
            }
            // Throws when the operator has no template in this set, e.g. NewerThan in a string
            // query or Contains in a date query.
            if (!validOperators.TryGetValue(filterOperator, out var filterOperatorTemplate))
            {
                throw new ArgumentException(string.Format(UiPath_Mail.InvalidFilterOperatorTemplate, filterOperator, field));
            }

            return BuildSingleFilter(field, value, filterOperatorTemplate);
        }

        /// <summary>
        /// Produces "receivedDateTime gt T and receivedDateTime lt T+1 day".
        /// </summary>
        private static string BuildDateEqualsQuery(DateTime exactDate)
        {
            var operators = new[] { MailFilterOperator.NewerThan, MailFilterOperator.OlderThan };

            // AddDays keeps the time of day, so the window is 24 hours starting at exactDate's
            // time. It matches a calendar day only when that time is midnight.
            var filterDates = new[] { exactDate.ToISO8601Timestamp(), exactDate.AddDays(1).ToISO8601Timestamp() };
            var dateQueryPieces = new string[filterDates.Length];
            for (int i = 0; i < filterDates.Length; i++)
            {
                dateQueryPieces[i] = BuildQuery(DateFilterOperatorToQueryTemplates, MailFilterField.Date, operators[i], filterDates[i]);
            }

            return String.Join(" and ", dateQueryPieces);
        }

        private static string Negate(string query)
        {
            return string.Format(GraphQueryConstants.NegatedConditionTemplate, query);
        }

        private static string BuildSingleFilter(MailFilterField field, string value, string operatorTemplate)
        {
            // Fields missing from the map, or with an empty list, get a template with only the
            // value. Such a template must not use {1}, or string.Format throws.
            FilterFieldToPropertyQueries.TryGetValue(field, out var propertyQueries);
            if (propertyQueries == null || propertyQueries?.Count == 0) //no or empty query strings for simple property filters
            {
                return BuildSinglePropertyFilter(operatorTemplate, value);
            }

            var concludedResult = propertyQueries.Select(x => BuildSinglePropertyFilter(operatorTemplate, value, x));
            return string.Join(" or ", concludedResult); //filter settings contain a field that can have more property filters assigned to it - i.e From => (from/emailAddress/address) OR (from/emailAddress/name)
        }

        private static bool NeedsNegation(MailFilterOperator filterOperator)
        {
            return NegatedOperatorsToNonNegatedMapping.Keys.Contains(filterOperator);
        }

        private static string BuildSinglePropertyFilter(string operatorTemplate, string value, string propertyQuery = null)
        {
            if (!string.IsNullOrEmpty(propertyQuery)) //property specific query params are null/empty - i.e. "isEmpty/isNotEmpty"
            {
                return string.Format(operatorTemplate, value, propertyQuery);
            }
            else
            {
                return string.Format(operatorTemplate, value);
            }
        }

        /// <summary>
        /// DateTimeOffset takes the local offset for Local or Unspecified kinds and zero for Utc,
        /// and "o" writes that offset into the timestamp.
        /// </summary>
        private static string ToISO8601Timestamp(this DateTime dateTime) => new DateTimeOffset(dateTime).ToString("o"); //"o" = ISO 8601 format specifier

        /// <summary>
        /// Each path fills {1} in the template. A field with several paths is OR-ed, one condition
        /// per path.
        /// </summary>
        private static readonly Dictionary<MailFilterField, List<string>> FilterFieldToPropertyQueries = new Dictionary<MailFilterField, List<string>>
        {
            { MailFilterField.BCC, new List<string>{ GraphQueryConstants.MailBccQuery } },
            { MailFilterField.CC, new List<string>{ GraphQueryConstants.MailCcQuery} },
            { MailFilterField.From, new List<string>{ GraphQueryConstants.MailFromQuery } },
            { MailFilterField.Subject, new List<string>{ GraphQueryConstants.MailSubjectQuery} },
            { MailFilterField.To, new List<string>{ GraphQueryConstants.MailToQuery} },
            { MailFilterField.Categories, new List<string>{ GraphQueryConstants.MailCategoriesQuery} },
            { MailFilterField.Body, new List<string> { GraphQueryConstants.MailBodyQuery } },
        };

        private static readonly Dictionary<MailFilterOperator, string> StringFilterOperatorToQueryTemplates = new Dictionary<MailFilterOperator, string>
        {
            {MailFilterOperator.Contains, GraphQueryConstants.ContainsQueryTemplate },
            {MailFilterOperator.NotContains, GraphQueryConstants.NotContainsQueryTemplate },
            {MailFilterOperator.StartsWith, GraphQueryConstants.StartsWithQueryTemplate },
            {MailFilterOperator.EndsWith, GraphQueryConstants.EndsWithQueryTemplate },
            {MailFilterOperator.Equals, GraphQueryConstants.EqualsQueryTemplate },
            {MailFilterOperator.IsEmpty, GraphQueryConstants.IsEmptyQuery }
        };

        /// <summary>
        /// NeedsNegation is checked before the template lookup, so these keys never reach it. Each
        /// target must not itself be a key, or BuildQuery recurses forever.
        /// </summary>
        private static readonly Dictionary<MailFilterOperator, MailFilterOperator> NegatedOperatorsToNonNegatedMapping = new Dictionary<MailFilterOperator, MailFilterOperator>
        {
            { MailFilterOperator.IsNotEmpty, MailFilterOperator.IsEmpty },
        };

        /// <summary>
        /// Equals has no entry here because BuildDateEqualsQuery handles it first.
        /// </summary>
        private static readonly Dictionary<MailFilterOperator, string> DateFilterOperatorToQueryTemplates = new Dictionary<MailFilterOperator, string>
        {
            { MailFilterOperator.NewerThan, GraphQueryConstants.AfterQueryTemplate },
            { MailFilterOperator.OlderThan, GraphQueryConstants.BeforeQueryTemplate },
        };
    }
}
