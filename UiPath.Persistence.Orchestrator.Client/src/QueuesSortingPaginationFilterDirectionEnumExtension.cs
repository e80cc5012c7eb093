/*
 * Converts QueuesSortingPaginationFilterDirection values to the text "Asc" or "Desc" and parses
 * that text back. The nullable overload passes null through and otherwise uses the non-nullable
 * switch. The two directions are exact inverses.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Net.Http;

    /// <summary>
    /// Extensions for QueuesSortingPaginationFilterDirection.
    /// </summary>
    internal static class QueuesSortingPaginationFilterDirectionEnumExtension
    {
        internal static string ToSerializedValue(this QueuesSortingPaginationFilterDirection? value)
        {
            // The .Value access makes the call resolve to the non-nullable overload rather than to
            // this one.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this QueuesSortingPaginationFilterDirection value)
        {
            switch( value )
            {
                case QueuesSortingPaginationFilterDirection.Asc:
                    return "Asc";
                case QueuesSortingPaginationFilterDirection.Desc:
                    return "Desc";
            }
            // An unlisted value, such as an integer cast to the enum, falls through both cases and
            // becomes null.
            return null;
        }

        internal static QueuesSortingPaginationFilterDirection? ParseQueuesSortingPaginationFilterDirection(this string value)
        {
            switch( value )
            {
                case "Asc":
                    return QueuesSortingPaginationFilterDirection.Asc;
                case "Desc":
                    return QueuesSortingPaginationFilterDirection.Desc;
            }
            // Only the exact spellings match, so "desc" or null returns null.
            return null;
        }
    }
}
