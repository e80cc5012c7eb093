/*
 * Extension methods that translate the program's recurrence enums for months, week positions and
 * days into their Exchange Web Services counterparts. Each is a switch that maps case by name, so
 * the result does not depend on the two enums sharing numeric values. Any value without its own
 * case, such as an integer cast to the enum, throws NotImplementedException rather than passing
 * through. The two ToDayOfTheWeek overloads are chosen by the argument's enum type: WeekDays
 * covers only the seven named days, while WeekDayType adds the any-day, weekday and weekend-day
 * groups.
 */
using System;
using Microsoft.Exchange.WebServices.Data;
using UiPath.Mail.Implementation;
using Month = Microsoft.Exchange.WebServices.Data.Month;

// ReSharper disable once CheckNamespace
namespace UiPath.Mail.Exchange
{
    internal static class RecurrenceHelpers
    {
        /// <summary>
        /// Maps all twelve months one to one; anything else throws.
        /// </summary>
        public static Month ToMonth(this Implementation.Month recurrence)
        {
            switch (recurrence)
            {
                case Implementation.Month.January:
                    return Month.January;
                case Implementation.Month.February:
                    return Month.February;
                case Implementation.Month.March:
                    return Month.March;
                case Implementation.Month.April:
                    return Month.April;
                case Implementation.Month.May:
                    return Month.May;
                case Implementation.Month.June:
                    return Month.June;
                case Implementation.Month.July:
                    return Month.July;
                case Implementation.Month.August:
                    return Month.August;
                case Implementation.Month.September:
                    return Month.September;
                case Implementation.Month.October:
                    return Month.October;
                case Implementation.Month.November:
                    return Month.November;
                case Implementation.Month.December:
                    return Month.December;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Five positions are mapped, First through Fourth and Last; there is no case for a fifth
        /// occurrence, so such a value throws.
        /// </summary>
        public static DayOfTheWeekIndex ToDayOfTheWeekIndex(this RecurrenceInstance recurrence)
        {
            switch (recurrence)
            {
                case RecurrenceInstance.First:
                    return DayOfTheWeekIndex.First;
                case RecurrenceInstance.Second:
                    return DayOfTheWeekIndex.Second;
                case RecurrenceInstance.Third:
                    return DayOfTheWeekIndex.Third;
                case RecurrenceInstance.Fourth:
                    return DayOfTheWeekIndex.Fourth;
                case RecurrenceInstance.Last:
                    return DayOfTheWeekIndex.Last;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Only the seven named days are mapped; the order of the cases has no effect, since each
        /// is matched by name.
        /// </summary>
        public static DayOfTheWeek ToDayOfTheWeek(this WeekDays recurrence)
        {
            switch (recurrence)
            {
                case WeekDays.Monday:
                    return DayOfTheWeek.Monday;
                case WeekDays.Tuesday:
                    return DayOfTheWeek.Tuesday;
                case WeekDays.Wednesday:
                    return DayOfTheWeek.Wednesday;
                case WeekDays.Thursday:
                    return DayOfTheWeek.Thursday;
                case WeekDays.Saturday:
                    return DayOfTheWeek.Saturday;
                case WeekDays.Friday:
                    return DayOfTheWeek.Friday;
                case WeekDays.Sunday:
                    return DayOfTheWeek.Sunday;
                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Besides the seven named days, maps the groups Day, WeekDay and WeekendDay onto the
        /// Exchange values Day, Weekday and WeekendDay, which stand for any day, any weekday and
        /// any weekend day.
        /// </summary>
        public static DayOfTheWeek ToDayOfTheWeek(this WeekDayType recurrence)
        {
            switch (recurrence)
            {
                case WeekDayType.Monday:
                    return DayOfTheWeek.Monday;
                case WeekDayType.Tuesday:
                    return DayOfTheWeek.Tuesday;
                case WeekDayType.Wednesday:
                    return DayOfTheWeek.Wednesday;
                case WeekDayType.Thursday:
                    return DayOfTheWeek.Thursday;
                case WeekDayType.Saturday:
                    return DayOfTheWeek.Saturday;
                case WeekDayType.Friday:
                    return DayOfTheWeek.Friday;
                case WeekDayType.Sunday:
                    return DayOfTheWeek.Sunday;
                case WeekDayType.Day:
                    return DayOfTheWeek.Day;
                case WeekDayType.WeekDay:
                    return DayOfTheWeek.Weekday;
                case WeekDayType.WeekendDay:
                    return DayOfTheWeek.WeekendDay;
                default:
                    throw new NotImplementedException();
            }
        }   
    }
}
