/*
 * Extension methods on GraphServiceClient that act on the signed-in user's calendars and events
 * through Microsoft Graph. They add attachments, attendees and locations; create, modify, delete
 * and answer events; list calendars; search a date range; and ask for meeting-time suggestions.
 * Methods that change an existing event address it by its Id under Me.Events and return the
 * server's copy after the change, with AddLocationAsync laying the location it sent over that
 * copy. Updates go out as sparse Event objects holding only the changed properties; for
 * ModifyEventAsync, CreateEventForUpdate builds them, with GetStartDate and GetEndDate filling
 * unset times from the existing event. SearchEventsAsync pages through a calendar view and filters
 * each page locally with AccrueEvents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Graph;

using UiPath.MicrosoftOffice365.Enums;

namespace UiPath.MicrosoftOffice365.Activities.Extensions
{
    public static class CalendarExtensions
    {
        /// <summary>
        /// The whole file is read into memory and sent as one FileAttachment named after the file,
        /// without its directory. The result of the add is discarded and the event is fetched again
        /// by Id, so the caller gets the event as it stands after the attachment was added.
        /// </summary>
        public static async Task<Event> AddAttachmentAsync(
            this GraphServiceClient graphClient,
            Event eventToUpdate,
            string filePath,
            CancellationToken cancellationToken)
        {
            byte[] bytes = File.ReadAllBytes(filePath);
            var attachment = new FileAttachment()
            {
                Name = Path.GetFileName(filePath),
                ContentBytes = bytes
            };

            await graphClient.Me.Events[eventToUpdate.Id].Attachments.Request().AddAsync(attachment, cancellationToken);
            return await graphClient.Me.Events[eventToUpdate.Id].Request().GetAsync(cancellationToken);
        }

        public static async Task<Event> AddAttendeeAsync(
            this GraphServiceClient graphClient,
            Event eventItem,
            string name,
            string emailAddress,
            AttendeeType attendeeType,
            CancellationToken cancellationToken)
        {
            // The update sends the whole Attendees property, so the existing attendees are copied
            // and the new one is appended; leaving them out would drop them. eventItem.Attendees
            // must not be null here. An address already in the list is added again, because
            // nothing checks for duplicates.
            var attendees = eventItem.Attendees.ToList();
            attendees.Add(new Attendee
            {
                EmailAddress = new EmailAddress { Address = emailAddress, Name = name },
                Type = attendeeType
            });
            // Only Attendees is set, so the other properties of the stored event are left as they
            // are.
            var newEvent = new Event { Attendees = attendees };
            return await graphClient.Me.Events[eventItem.Id].Request().UpdateAsync(newEvent, cancellationToken);
        }

        public static async Task<Event> AddLocationAsync(
            this GraphServiceClient graphClient,
            Event oldEvent,
            string city,
            string countryOrRegion,
            string postalCode,
            string street,
            string state,
            string locationDisplayName,
            string emailAddress,
            CancellationToken cancellationToken)
        {
            Location location;
            // Without an email address the location is a plain physical address. With one, it is
            // treated as a room: the address fields are ignored and only the room's address and
            // display name are sent.
            if (string.IsNullOrEmpty(emailAddress))
                location = new Location
                {
                    DisplayName = locationDisplayName,
                    Address = new PhysicalAddress
                    {
                        City = city,
                        CountryOrRegion = countryOrRegion,
                        PostalCode = postalCode,
                        Street = street,
                        State = state
                    },
                    LocationType = LocationType.Default
                };
            else
            {
                // The room is first saved as a required attendee, under the display name. oldEvent
                // is replaced with the server's result, so the location update that follows works
                // on the event with that attendee already stored.
                oldEvent = await graphClient.AddAttendeeAsync(oldEvent, locationDisplayName, emailAddress,
                    AttendeeType.Required, cancellationToken);
                location = new Location
                {
                    LocationEmailAddress = emailAddress,
                    DisplayName = locationDisplayName,
                    LocationType = LocationType.ConferenceRoom
                };
            }

            var newEvent = new Event { Location = location };

            // Only Location is sent in this PATCH, so the attendee list saved just before is kept.
            var result = await graphClient.Me.Events[oldEvent.Id].Request().UpdateAsync(newEvent, cancellationToken);
            // The Location that was sent is copied onto the returned event, replacing whatever the
            // server reported for it.
            result.Location = location;
            return result;
        }

        public static async Task<Event> CreateEventAsync(
            this GraphServiceClient graphClient,
            Calendar calendar,
            string subject,
            string body,
            bool isBodyHTML,
            DateTime start,
            DateTime end,
            string timeZone,
            string[] categories,
            bool isAllDay,
            FreeBusyStatus showAs)
        {
            // A null calendar means the user's default calendar; otherwise the calendar is
            // addressed by its Id.
            var serverCalendar = calendar == null ? graphClient.Me.Calendar : graphClient.Me.Calendars[calendar.Id];
            // The Prefer header asks Graph to give times in the response in timeZone, the same
            // zone that the start and end below are sent in.
            var request = serverCalendar.Events.Request().Header("Prefer", "outlook.timezone=\"" + timeZone + "\"");
            // For all-day events the start is cut to midnight and the end becomes midnight of the
            // following day, so the last day is included. For example, an end of 5 June 14:00 is
            // sent as 6 June 00:00. Dates are formatted with DateTime.ToString, which uses the
            // current culture.
            var newEvent = new Event
            {
                Subject = subject,
                Body = new ItemBody { ContentType = isBodyHTML ? BodyType.Html : BodyType.Text, Content = body },
                Start = new DateTimeTimeZone
                {
                    DateTime = isAllDay ? start.Date.ToString() : start.ToString(),
                    TimeZone = timeZone
                },
                End = new DateTimeTimeZone
                {
                    DateTime = isAllDay ? end.AddDays(1).Date.ToString() : end.ToString(),
                    TimeZone = timeZone
                },
                IsAllDay = isAllDay,
                Categories = categories,
                ShowAs = showAs
            };
            return await request.AddAsync(newEvent);
        }

        public static async Task DeleteEventAsync(
            this GraphServiceClient graphClient,
            Event eventItem,
            CancellationToken cancellationToken)
        {
            await graphClient.Me.Events[eventItem.Id].Request().DeleteAsync(cancellationToken);
        }

        /// <summary>
        /// Only the page returned by this single request is used, and no further pages are
        /// requested. A null, empty or whitespace userEmail returns every calendar on that page.
        /// Otherwise only calendars whose owner address equals userEmail exactly are kept, using a
        /// case-sensitive comparison.
        /// </summary>
        public static async Task<Calendar[]> GetCalendarsAsync(
            this GraphServiceClient graphClient,
            string userEmail,
            CancellationToken cancellationToken)
        {
            var calendars = (await graphClient.Me.Calendars.Request().GetAsync(cancellationToken)).ToArray();
            return string.IsNullOrWhiteSpace(userEmail)
                ? calendars
                : calendars.Where(a => a.Owner.Address == userEmail).ToArray();
        }

        public static async Task<Event> ModifyEventAsync(
            this GraphServiceClient graphClient,
            Event eventItem,
            string subject,
            string body,
            DateTime startTime,
            DateTime endTime,
            string timezone,
            bool isAllDay,
            bool isBodyHtml,
            string[] categories,
            bool isTimezoneProvided,
            FreeBusyStatus showAs,
            CancellationToken cancellationToken)
        {
            // CreateEventForUpdate decides which fields are sent; anything it leaves unset keeps
            // its stored value on the server.
            var newEvent = CreateEventForUpdate(eventItem, subject, body, startTime, endTime, timezone, isAllDay,
                isBodyHtml, isTimezoneProvided, categories, showAs);
            return await graphClient.Me.Events[eventItem.Id].Request().UpdateAsync(newEvent, cancellationToken);
        }

        public static async Task RsvpAsync(
            this GraphServiceClient graphClient,
            Event eventItem,
            EventResponseType response,
            string comment,
            bool emailOrganizer,
            CancellationToken cancellationToken)
        {
            // Each supported response maps to the Graph accept, tentativelyAccept or decline
            // action, with comment and emailOrganizer passed as that action's comment and
            // send-response flag.
            switch (response)
            {
                case EventResponseType.Accepted:
                    await graphClient.Me.Events[eventItem.Id].Accept(comment, emailOrganizer).Request().PostAsync(cancellationToken);
                    break;
                case EventResponseType.Tentative:
                    await graphClient.Me.Events[eventItem.Id].TentativelyAccept(comment, emailOrganizer).Request().PostAsync(cancellationToken);
                    break;
                case EventResponseType.Decline:
                    await graphClient.Me.Events[eventItem.Id].Decline(comment, emailOrganizer).Request().PostAsync(cancellationToken);
                    break;
                default:
                    // Any other response value throws here, before any request is sent.
                    throw new Office365Exception(Properties.Resources.CalendarExtensionsRSVPInvalidResponse);
            }
        }

        public static async Task<Event[]> SearchEventsAsync(
            this GraphServiceClient graphClient,
            Calendar calendar,
            DateTime startDate,
            DateTime endDate,
            int maxResults,
            string searchQuery,
            bool returnRecurring,
            CancellationToken cancellationToken)
        {
            // A maxResults of 0 means 50. The page size sent as Top is capped at 50, while
            // maxResults still bounds the total. For example, a maxResults of 120 asks for pages
            // of 50 and keeps paging until at least 120 matches are gathered or the pages run out.
            if (maxResults == 0)
                maxResults = 50;
            var top = maxResults > 50 ? 50 : maxResults;

            // An unset end date becomes the current time, so the view runs from startDate up to
            // now.
            if (endDate == DateTime.MinValue)
                endDate = DateTime.Now;

            // Both bounds are sent as clock times with no offset, padded with a seven-digit zero
            // fraction.
            var queryOptions = new List<QueryOption>()
            {
                new QueryOption("startDateTime", startDate.ToString("yyyy-MM-ddTHH:mm:ss") + ".0000000"),
                new QueryOption("endDateTime", endDate.ToString("yyyy-MM-ddTHH:mm:ss") + ".0000000")
            };
            // When recurring events are not wanted, the server filter keeps only single-instance
            // events.
            string predicate = returnRecurring ? "" : "type eq 'SingleInstance'";
            var eventList = new List<Event>();
            if (calendar == null)
            {
                // The Prefer header asks for times in the response in the local machine's time
                // zone id.
                var result = await graphClient.Me.CalendarView.Request(queryOptions)
                    .Header("Prefer", "outlook.timezone=\"" + TimeZoneInfo.Local.Id + "\"").Filter(predicate).Top(top).GetAsync(cancellationToken);
                var found = AccrueEvents(result.CurrentPage, searchQuery);
                eventList.AddRange(found);
                // The count is of local matches, not of events fetched, so a query that matches
                // rarely can walk many pages before it stops.
                while (result.NextPageRequest != null && eventList.Count() < maxResults)
                {
                    result = await result.NextPageRequest.GetAsync(cancellationToken);
                    found = AccrueEvents(result.CurrentPage, searchQuery);
                    eventList.AddRange(found);
                }
            }
            else
            {
                // This branch does the same as the default-calendar branch, for the calendar given
                // by its Id.
                var result = await graphClient.Me.Calendars[calendar.Id].CalendarView.Request(queryOptions).Header("Prefer", "outlook.timezone=\"" + TimeZoneInfo.Local.Id + "\"").Filter(predicate).Top(top)
                    .GetAsync(cancellationToken);
                var found = AccrueEvents(result.CurrentPage, searchQuery);
                eventList.AddRange(found);

                while (result.NextPageRequest != null && eventList.Count() < maxResults)
                {
                    result = await result.NextPageRequest.GetAsync(cancellationToken);
                    found = AccrueEvents(result.CurrentPage, searchQuery);
                    eventList.AddRange(found);
                }
            }

            // The last page can push the list past maxResults; Take trims it back. For example, 50
            // + 50 + 35 matches with a maxResults of 120 returns the first 120.
            return eventList.Take(maxResults).ToArray();
        }
        public static async Task<MeetingTimeSuggestionsResult> FindMeetingTimesAsync(
            this GraphServiceClient graphClient,
            string[] attendees,
            DateTime intervalStart,
            DateTime intervalEnd,
            string timeZone,
            int meetingDuration,
            ActivityDomain policy,
            string[] locations,
            bool organizedRequired,
            CancellationToken cancellationToken)
        {
            // Every attendee is sent as required, with only an email address and no name.
            var attendeesList = attendees.Select(attendee => new AttendeeBase { Type = AttendeeType.Required, EmailAddress = new EmailAddress { Address = attendee } }).ToList();
            List<LocationConstraintItem> locationsList = null;
            // When locations are given, they become required constraints, and SuggestLocation is
            // false so Graph does not propose other places. With none, Locations stays null.
            if (locations != null && locations.Length != 0)
                locationsList = locations.Select(location => new LocationConstraintItem { LocationEmailAddress = location }).ToList();
            var locationConstraint = new LocationConstraint()
            {
                IsRequired = true,
                SuggestLocation = false,
                Locations = locationsList
            };
            // Unset bounds become now and the end of the start's day.
            if (intervalStart == DateTime.MinValue)
            {
                intervalStart = DateTime.Now;
            }
            if (intervalEnd == DateTime.MinValue)
            {
                // For example, a start of 10 March 15:00 with no end gives an end of 11 March
                // 00:00.
                intervalEnd = intervalStart.Date.AddDays(1);
            }
            var timeConstraint = new TimeConstraint()
            {
                ActivityDomain = policy,
                Timeslots = new List<TimeSlot>
                {
                    new TimeSlot
                    {
                        // Both ends of the single time slot are formatted with the current culture
                        // and tagged with timeZone.
                        Start = new DateTimeTimeZone
                        {
                            DateTime = intervalStart.ToString(),
                            TimeZone = timeZone
                        },
                        End = new DateTimeTimeZone
                        {
                            DateTime = intervalEnd.ToString(),
                            TimeZone = timeZone
                        }
                    }
                }
            };
            if (meetingDuration == 0)
            {
                meetingDuration = 30;
            }
            // A duration of 0 becomes 30 minutes, and any other value is taken as minutes. For
            // example, 45 becomes a 45-minute Duration.
            var duration = new Duration(TimeSpan.FromMinutes(meetingDuration));
            // Up to 100 candidates are requested. The organizer is optional exactly when
            // organizedRequired is false, suggestion reasons are asked for, and the Prefer header
            // sets the zone of the returned times.
            var request = graphClient.Me.FindMeetingTimes(attendeesList, locationConstraint, timeConstraint, duration, 100, !organizedRequired, true).Request().Header("Prefer", "outlook.timezone=\"" + timeZone + "\"");
            return await request.PostAsync(cancellationToken);
        }

        /// <summary>
        /// Builds the sparse Event for a PATCH. IsAllDay and ShowAs are always sent. Subject, body
        /// and categories are set only when not null, so a null keeps the stored value, while an
        /// empty string or an empty array overwrites it.
        /// </summary>
        public static Event CreateEventForUpdate(
            Event eventItem,
            string subject,
            string body,
            DateTime startTime,
            DateTime endTime,
            string timezone,
            bool isAllDay,
            bool isBodyHtml,
            bool isTimezoneProvided,
            string[] categories,
            FreeBusyStatus showAs)
        {
            var newEvent = new Event
            {
                IsAllDay = isAllDay,
                ShowAs = showAs
            };
            // Only the date part is compared, so any time on 1 January 0001 counts as an unset
            // start and no Start is sent.
            if (startTime.Date != DateTime.MinValue)
            {
                newEvent.Start = new DateTimeTimeZone
                {
                    DateTime = GetStartDate(eventItem, startTime, isAllDay).ToString(),
                    TimeZone = timezone
                };
            }

            if (endTime.Date != DateTime.MinValue)
            {
                newEvent.End = new DateTimeTimeZone
                {
                    DateTime = GetEndDate(eventItem, endTime, isAllDay).ToString(),
                    TimeZone = timezone
                };
            }

            // Changing only the time zone still needs a Start and an End. Both are rebuilt from
            // the existing event's stored times, so a 09:00 start is resent as 09:00 in the new
            // zone: the clock time is kept and the instant moves.
            if (isTimezoneProvided && startTime.Date == DateTime.MinValue && endTime.Date == DateTime.MinValue)
            {
                newEvent.Start = new DateTimeTimeZone
                {
                    DateTime = GetStartDate(eventItem, startTime, isAllDay).ToString(),
                    TimeZone = timezone
                };
                newEvent.End = new DateTimeTimeZone
                {
                    DateTime = GetEndDate(eventItem, endTime, isAllDay).ToString(),
                    TimeZone = timezone
                };
            }

            if (body != null)
            {
                newEvent.Body = new ItemBody
                {
                    Content = body, ContentType = isBodyHtml ? BodyType.Html : BodyType.Text
                };
            }

            if (subject != null)
            {
                newEvent.Subject = subject;
            }

            if (categories != null)
            {
                newEvent.Categories = categories;
            }

            return newEvent;
        }

        /// <summary>
        /// A DateTime.MinValue input falls back to the existing event's start string, parsed by
        /// Convert.ToDateTime under the current culture. For all-day events the time of day is
        /// dropped.
        /// </summary>
        public static DateTime GetStartDate(Event oldEvent, DateTime dateFromUi, bool isAllDay)
        {
            var start = dateFromUi == DateTime.MinValue ? Convert.ToDateTime(oldEvent.Start.DateTime) : dateFromUi;
            if (isAllDay)
            {
                start = start.Date;
            }

            return start;
        }

        /// <summary>
        /// The fallback works as in GetStartDate. For all-day events, an end that is not already
        /// midnight rounds up to the next midnight: 5 June 14:00 becomes 6 June 00:00, while 6 June
        /// 00:00 stays as it is.
        /// </summary>
        public static DateTime GetEndDate(Event oldEvent, DateTime endDateFromUi, bool isAllDay)
        {
            var end = endDateFromUi == DateTime.MinValue ? Convert.ToDateTime(oldEvent.End.DateTime) : endDateFromUi;
            if (isAllDay & end != end.Date)
            {
                return end.Date.AddDays(1);
            }

            return end;
        }
        /// <summary>
        /// Keeps an event when searchQuery occurs in its body content, its subject, any entry of
        /// Locations by display name, or any attendee's name or address. String.Contains is ordinal
        /// and case-sensitive, and a missing part counts as no match.
        /// </summary>
        private static IEnumerable<Event> AccrueEvents(IEnumerable<Event> list, string searchQuery)
        {
            return list.Where(
                e => e.Body?.Content?.Contains(searchQuery) == true
                || e.Subject?.Contains(searchQuery) == true
                || e.Locations?.Any(l => l.DisplayName?.Contains(searchQuery) ?? false) == true
                || e.Attendees?.Any(a => a.EmailAddress?.Name?.Contains(searchQuery) == true || a.EmailAddress?.Address?.Contains(searchQuery) == true) == true);
        }
    }
}
