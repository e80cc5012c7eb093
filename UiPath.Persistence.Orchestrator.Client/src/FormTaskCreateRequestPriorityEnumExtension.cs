/*
 * Converts FormTaskCreateRequestPriority to and from the texts "Low", "Medium", "High" and
 * "Critical" through matching switches. The nullable overload and the parser both use null for an
 * absent or unknown value rather than throwing.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Defines values for FormTaskCreateRequestPriority.
    /// </summary>
    internal static class FormTaskCreateRequestPriorityEnumExtension
    {
        internal static string ToSerializedValue(this FormTaskCreateRequestPriority? value)
        {
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this FormTaskCreateRequestPriority value)
        {
            switch( value )
            {
                case FormTaskCreateRequestPriority.Low:
                    return "Low";
                case FormTaskCreateRequestPriority.Medium:
                    return "Medium";
                case FormTaskCreateRequestPriority.High:
                    return "High";
                case FormTaskCreateRequestPriority.Critical:
                    return "Critical";
            }
            // Any value outside the four cases, for instance one cast from an integer, yields null
            // here.
            return null;
        }

        internal static FormTaskCreateRequestPriority?
            ParseFormTaskCreateRequestPriority(this string value)
        {
            switch( value )
            {
                case "Low":
                    return FormTaskCreateRequestPriority.Low;
                case "Medium":
                    return FormTaskCreateRequestPriority.Medium;
                case "High":
                    return FormTaskCreateRequestPriority.High;
                case "Critical":
                    return FormTaskCreateRequestPriority.Critical;
            }
            // The match is ordinal and case-sensitive, so "high", or " High" with a leading space,
            // returns null, as does null input.
            return null;
        }
    }
}
