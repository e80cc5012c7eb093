/*
 * Factories for Graph request query options, each returning a new QueryOption.
 */
using System;
using Microsoft.Graph;

namespace UiPath.Shared.Services.Graph.Mail.Utilities
{
    internal static class CommonQueryOptions
    {
        public static QueryOption AllowExternal() => new("allowexternal", "true");
        public static QueryOption FormatPdf() => new("format", "pdf");
        /// <summary>
        /// The date is converted to UTC, fractions of a second are dropped, and seven zero digits
        /// are appended, so an instant at 14:30:05.9 UTC becomes that day's "T14:30:05.0000000"
        /// with no zone suffix.
        /// </summary>
        public static QueryOption StartTime(DateTime startDate) => new("startDateTime", startDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss") + ".0000000");
        public static QueryOption EndTime(DateTime endDate) => new("endDateTime", endDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss") + ".0000000");
        public static QueryOption IncludeHiddenFolders() => new("includeHiddenFolders", "true");
    }
}
