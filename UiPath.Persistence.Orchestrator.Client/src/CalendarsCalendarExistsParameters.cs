using Microsoft.Rest;
using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Parameter wrapper class for operation CalendarsCalendarExists
    /// </summary>
    public class CalendarsCalendarExistsParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="CalendarsCalendarExistsParameters" /> class.
        /// </summary>
        public CalendarsCalendarExistsParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="CalendarsCalendarExistsParameters" /> class.
        /// </summary>
        /// <param name="calendarName">
        /// </param>
        public CalendarsCalendarExistsParameters(string calendarName = default(string))
        {
            // The name is optional and defaults to null. This wrapper has no Validate method, so a
            // null or empty name reaches the request unchecked.
            CalendarName = calendarName;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "calendarName")]
        public string CalendarName { get; set; }
    }
}
