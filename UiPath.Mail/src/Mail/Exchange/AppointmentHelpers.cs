/*
 * Copies the recurrence of a send-appointment request onto an Exchange Web Services appointment.
 * It anchors the pattern at the calendar date of the request's start and applies the request's end
 * rule.
 */
using Microsoft.Exchange.WebServices.Data;
using UiPath.Mail.Implementation;

namespace UiPath.Mail.Exchange
{
	internal static partial class AppointmentHelpers
	{
		public static void SetRecurrence(this Appointment appointment, SendOutlookAppointmentRequest appointmentRequest)
		{
			// A null request, or one with no recurrence, leaves the appointment's current
			// recurrence untouched.
			if (appointmentRequest?.Recurrence == null)
			{
				return;
			}

			appointment.Recurrence = GetRecurrence(appointmentRequest.Recurrence);
			// Only the date part of Start is used, so the time of day does not shift the series
			// start.
			appointment.Recurrence.StartDate = appointmentRequest.Start.Date;
			// An end type other than these three cases sets no end on the recurrence.
			switch (appointmentRequest.Recurrence.RecurrenceEndType)
			{
				case RecurrenceEndType.ByDate:
					appointment.Recurrence.EndDate = appointmentRequest.Recurrence.EndDate;
					break;
				case RecurrenceEndType.AfterNumberOfOccurrences:
					appointment.Recurrence.NumberOfOccurrences = appointmentRequest.Recurrence.RecurrenceTotalOccurrences;
					break;
				case RecurrenceEndType.NoEndDate:
					appointment.Recurrence.NeverEnds();
					break;
			}
		}
	}
}
