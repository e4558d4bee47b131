/*
 * Steps a date back 0 to 6 days to the latest given weekday, at midnight: a Sunday with a Monday
 * start goes back 6 days.
 */
using System;

namespace EvriNia.ViewModels
{
    public static class DateTimeExtensions
    {
        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
        {
            int diff = dt.DayOfWeek - startOfWeek;
            if (diff < 0)
            {
                diff += 7;
            }

            return dt.AddDays(-1 * diff).Date;
        }
    }
}
