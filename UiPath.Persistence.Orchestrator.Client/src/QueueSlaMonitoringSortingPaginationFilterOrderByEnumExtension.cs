/*
 * Maps the QueueId and QueueName members of QueueSlaMonitoringSortingPaginationFilterOrderBy to
 * text identical to their names, and parses that text back. The nullable overload returns null for
 * null and otherwise calls the non-nullable switch. The two directions are exact inverses, so
 * QueueName becomes "QueueName" and parses back to QueueName.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Net.Http;

    /// <summary>
    /// Extensions for QueueSlaMonitoringSortingPaginationFilterOrderBy.
    /// </summary>
    internal static class QueueSlaMonitoringSortingPaginationFilterOrderByEnumExtension
    {
        internal static string ToSerializedValue(this QueueSlaMonitoringSortingPaginationFilterOrderBy? value)
        {
            // The .Value access unwraps the nullable, so the switch overload is the one called.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this QueueSlaMonitoringSortingPaginationFilterOrderBy value)
        {
            switch( value )
            {
                case QueueSlaMonitoringSortingPaginationFilterOrderBy.QueueId:
                    return "QueueId";
                case QueueSlaMonitoringSortingPaginationFilterOrderBy.QueueName:
                    return "QueueName";
            }
            // A value matching neither case, such as an integer cast to the enum, serializes as
            // null instead of throwing.
            return null;
        }

        internal static QueueSlaMonitoringSortingPaginationFilterOrderBy? ParseQueueSlaMonitoringSortingPaginationFilterOrderBy(this string value)
        {
            switch( value )
            {
                case "QueueId":
                    return QueueSlaMonitoringSortingPaginationFilterOrderBy.QueueId;
                case "QueueName":
                    return QueueSlaMonitoringSortingPaginationFilterOrderBy.QueueName;
            }
            // Parsing is case-sensitive, so "queueId" or null returns null, the same as a missing
            // value.
            return null;
        }
    }
}
