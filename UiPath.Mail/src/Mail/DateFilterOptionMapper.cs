using System;
using UiPath.Mail.Exchange.GraphClient;
using UiPath.Mail.Implementation;

namespace UiPath.Mail
{
    /// <summary>
    /// Turns a relative date option into the date it stands for, counted back from today.
    /// </summary>
    internal static class DateFilterOptionMapper
    {
        public static string ToGraphFormattedDateString(DateFilterOption option)
        {
            return ToDate(option).ToString(GraphQueryConstants.FilterDateFormat);
        }

        /// <summary>
        /// Exact has no date of its own: the caller gives it.
        /// </summary>
        private static DateTime ToDate(DateFilterOption option)
        {
            var today = DateTime.Today;
            switch (option)
            {
                case DateFilterOption.Today:
                    return today;
                case DateFilterOption.Yesterday:
                    return today.AddDays(-1);
                case DateFilterOption.LastWeek:
                    return today.AddDays(-7);
                case DateFilterOption.LastMonth:
                    return today.AddMonths(-1);
                case DateFilterOption.LastYear:
                    return today.AddYears(-1);
                default:
                    throw new ArgumentOutOfRangeException(nameof(option), option, null);
            }
        }
    }
}
