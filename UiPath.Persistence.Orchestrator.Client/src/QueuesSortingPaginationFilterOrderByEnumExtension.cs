/*
 * Converts QueuesSortingPaginationFilterOrderBy values to the text "QueueId" or "QueueName" and
 * parses that text back. The nullable overload maps null to null and delegates to the non-nullable
 * switch, so QueueId becomes "QueueId" and returns to QueueId.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Net.Http;

    /// <summary>
    /// Extensions for QueuesSortingPaginationFilterOrderBy.
    /// </summary>
    internal static class QueuesSortingPaginationFilterOrderByEnumExtension
    {
        internal static string ToSerializedValue(this QueuesSortingPaginationFilterOrderBy? value)
        {
            // Using .Value picks the switch overload; without the unwrapping, the call would
            // resolve to this nullable method again.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this QueuesSortingPaginationFilterOrderBy value)
        {
            switch( value )
            {
                case QueuesSortingPaginationFilterOrderBy.QueueId:
                    return "QueueId";
                case QueuesSortingPaginationFilterOrderBy.QueueName:
                    return "QueueName";
            }
            // An integer cast to the enum that matches neither member serializes as null instead
            // of throwing.
            return null;
        }

        internal static QueuesSortingPaginationFilterOrderBy? ParseQueuesSortingPaginationFilterOrderBy(this string value)
        {
            switch( value )
            {
                case "QueueId":
                    return QueuesSortingPaginationFilterOrderBy.QueueId;
                case "QueueName":
                    return QueuesSortingPaginationFilterOrderBy.QueueName;
            }
            // Unknown or differently cased text such as "queuename", and a null string, all return
            // null.
            return null;
        }
    }
}
