/*
 * Converts ScheduledCountsSortingPaginationFilterDirection values to the text "Asc" or "Desc" and
 * parses that text back. The nullable overload maps null to null and defers to the non-nullable
 * switch. Text and member names match exactly, so Asc becomes "Asc" and returns to Asc.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    internal static class ScheduledCountsSortingPaginationFilterDirectionEnumExtension
    {
        internal static string ToSerializedValue(this ScheduledCountsSortingPaginationFilterDirection? value)
        {
            // Unwrapping with the cast makes the call bind to the non-nullable overload rather
            // than to this one.
            return value == null ? null :  ((ScheduledCountsSortingPaginationFilterDirection)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this ScheduledCountsSortingPaginationFilterDirection value)
        {
            switch( value )
            {
                case ScheduledCountsSortingPaginationFilterDirection.Asc:
                    return "Asc";
                case ScheduledCountsSortingPaginationFilterDirection.Desc:
                    return "Desc";
            }
            // A value matching neither case, such as an integer cast to the enum, produces null
            // and no exception.
            return null;
        }

        internal static ScheduledCountsSortingPaginationFilterDirection? ParseScheduledCountsSortingPaginationFilterDirection(this string value)
        {
            switch(value)
            {
                case "Asc":
                    return ScheduledCountsSortingPaginationFilterDirection.Asc;
                case "Desc":
                    return ScheduledCountsSortingPaginationFilterDirection.Desc;
            }
            // The switch compares text exactly, so "desc", "DESC" and null all yield null.
            return null;
        }
    }
}
