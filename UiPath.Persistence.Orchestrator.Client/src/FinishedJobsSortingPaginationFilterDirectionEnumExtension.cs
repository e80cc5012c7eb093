/*
 * Gives FinishedJobsSortingPaginationFilterDirection its wire text, "Asc" or "Desc", and parses
 * that text back. Each direction uses its own switch, so a new member needs a case in both, or it
 * serializes and parses as null.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Defines values for FinishedJobsSortingPaginationFilterDirection.
    /// </summary>
    internal static class FinishedJobsSortingPaginationFilterDirectionEnumExtension
    {
        internal static string ToSerializedValue(this FinishedJobsSortingPaginationFilterDirection? value)
        {
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this FinishedJobsSortingPaginationFilterDirection value)
        {
            switch( value )
            {
                case FinishedJobsSortingPaginationFilterDirection.Asc:
                    return "Asc";
                case FinishedJobsSortingPaginationFilterDirection.Desc:
                    return "Desc";
            }
            // An unlisted value yields null rather than its name or number.
            return null;
        }

        internal static FinishedJobsSortingPaginationFilterDirection?
            ParseFinishedJobsSortingPaginationFilterDirection(this string value)
        {
            switch( value )
            {
                case "Asc":
                    return FinishedJobsSortingPaginationFilterDirection.Asc;
                case "Desc":
                    return FinishedJobsSortingPaginationFilterDirection.Desc;
            }
            // Only "Asc" and "Desc" in exactly that case parse; "asc" or "DESC" return null.
            return null;
        }
    }
}
