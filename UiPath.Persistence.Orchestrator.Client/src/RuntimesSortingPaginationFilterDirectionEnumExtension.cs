/*
 * Converts RuntimesSortingPaginationFilterDirection values to and from the exact text "Asc" and
 * "Desc". The nullable overload passes null straight through and otherwise defers to the
 * non-nullable switch, and the parser is its inverse, so Desc becomes "Desc" and parses back to
 * Desc.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    internal static class RuntimesSortingPaginationFilterDirectionEnumExtension
    {
        internal static string ToSerializedValue(this RuntimesSortingPaginationFilterDirection? value)
        {
            // Casting unwraps the nullable, so the call binds to the non-nullable overload below
            // instead of calling this one again.
            return value == null ? null :  ((RuntimesSortingPaginationFilterDirection)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this RuntimesSortingPaginationFilterDirection value)
        {
            switch( value )
            {
                case RuntimesSortingPaginationFilterDirection.Asc:
                    return "Asc";
                case RuntimesSortingPaginationFilterDirection.Desc:
                    return "Desc";
            }
            // A value outside the two cases, such as one cast from an unlisted integer, yields
            // null instead of an exception.
            return null;
        }

        internal static RuntimesSortingPaginationFilterDirection? ParseRuntimesSortingPaginationFilterDirection(this string value)
        {
            switch(value)
            {
                case "Asc":
                    return RuntimesSortingPaginationFilterDirection.Asc;
                case "Desc":
                    return RuntimesSortingPaginationFilterDirection.Desc;
            }
            // Matching is exact and case-sensitive, so "asc" or a null string comes back as null.
            return null;
        }
    }
}
