/*
 * Converts ProcessCountsSortingPaginationFilterDirection values to the text "Asc" or "Desc" and
 * parses that text back. The nullable overload passes null through and otherwise defers to the
 * non-nullable switch. The parser is its inverse, so Desc becomes "Desc" and parses back to Desc.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Net.Http;

    /// <summary>
    /// Extensions for ProcessCountsSortingPaginationFilterDirection.
    /// </summary>
    internal static class ProcessCountsSortingPaginationFilterDirectionEnumExtension
    {
        internal static string ToSerializedValue(this ProcessCountsSortingPaginationFilterDirection? value)
        {
            // Reading .Value yields the non-nullable enum, so the call binds to the switch
            // overload below instead of calling this method again.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this ProcessCountsSortingPaginationFilterDirection value)
        {
            switch( value )
            {
                case ProcessCountsSortingPaginationFilterDirection.Asc:
                    return "Asc";
                case ProcessCountsSortingPaginationFilterDirection.Desc:
                    return "Desc";
            }
            // A value matching neither case, such as an unlisted integer cast to the enum, gives
            // null instead of an exception.
            return null;
        }

        internal static ProcessCountsSortingPaginationFilterDirection? ParseProcessCountsSortingPaginationFilterDirection(this string value)
        {
            switch( value )
            {
                case "Asc":
                    return ProcessCountsSortingPaginationFilterDirection.Asc;
                case "Desc":
                    return ProcessCountsSortingPaginationFilterDirection.Desc;
            }
            // Comparison is exact and case-sensitive, so "asc" or a null string returns null.
            return null;
        }
    }
}
