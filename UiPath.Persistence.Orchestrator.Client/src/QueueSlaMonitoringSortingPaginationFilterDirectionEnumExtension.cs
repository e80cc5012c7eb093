/*
 * Converts QueueSlaMonitoringSortingPaginationFilterDirection values to the text "Asc" or "Desc"
 * and parses that text back. The nullable overload maps null to null and otherwise defers to the
 * non-nullable switch. The parser inverts it, so Asc becomes "Asc" and returns to Asc.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Net.Http;

    /// <summary>
    /// Extensions for
    /// QueueSlaMonitoringSortingPaginationFilterDirection.
    /// </summary>
    internal static class QueueSlaMonitoringSortingPaginationFilterDirectionEnumExtension
    {
        internal static string ToSerializedValue(this QueueSlaMonitoringSortingPaginationFilterDirection? value)
        {
            // Taking .Value selects the non-nullable overload, which holds the actual mapping,
            // instead of this nullable one.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this QueueSlaMonitoringSortingPaginationFilterDirection value)
        {
            switch( value )
            {
                case QueueSlaMonitoringSortingPaginationFilterDirection.Asc:
                    return "Asc";
                case QueueSlaMonitoringSortingPaginationFilterDirection.Desc:
                    return "Desc";
            }
            // Anything outside the two members, such as an integer cast to the enum, yields null
            // rather than an exception.
            return null;
        }

        internal static QueueSlaMonitoringSortingPaginationFilterDirection? ParseQueueSlaMonitoringSortingPaginationFilterDirection(this string value)
        {
            switch( value )
            {
                case "Asc":
                    return QueueSlaMonitoringSortingPaginationFilterDirection.Asc;
                case "Desc":
                    return QueueSlaMonitoringSortingPaginationFilterDirection.Desc;
            }
            // Text is matched exactly, so "DESC", "desc" or null all give null.
            return null;
        }
    }
}
