/*
 * Converts the release sort direction between its enum values and the exact text "Asc" or "Desc"
 * used on the wire, in both directions. A null nullable value maps to null, and so does any enum
 * value outside the two named members.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for ReleasesSortingPaginationFilterDirection.
    /// </summary>
    internal static class ReleasesSortingPaginationFilterDirectionEnumExtension
    {
        internal static string ToSerializedValue(this ReleasesSortingPaginationFilterDirection? value)
        {
            // Unwraps the nullable and delegates to the non-nullable overload, so both overloads
            // give the same text.
            return value == null ? null : ((ReleasesSortingPaginationFilterDirection)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this ReleasesSortingPaginationFilterDirection value)
        {
            switch( value )
            {
                case ReleasesSortingPaginationFilterDirection.Asc:
                    return "Asc";
                case ReleasesSortingPaginationFilterDirection.Desc:
                    return "Desc";
            }
            return null;
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "Desc" gives Desc, while "desc", an empty string
        /// or null all fall through to null.
        /// </summary>
        internal static ReleasesSortingPaginationFilterDirection? ParseReleasesSortingPaginationFilterDirection(this string value)
        {
            switch( value )
            {
                case "Asc":
                    return ReleasesSortingPaginationFilterDirection.Asc;
                case "Desc":
                    return ReleasesSortingPaginationFilterDirection.Desc;
            }
            return null;
        }
    }
}
