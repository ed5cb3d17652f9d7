namespace Solrolix.RelatePlus.Intranet.Utilities.Text
{
    /// <summary>
    /// The date and time layouts DateTime.ToFormatted(DateFormat) knows. YearMonthDayDotted and
    /// HoursAndMinutes are written into form fields and read back with DateTime.Parse, so they do
    /// not depend on the culture.
    /// </summary>
    public enum DateFormat
    {
        Default,
        Date,
        DayAndMonth,
        DayMonthYear,
        HoursAndMinutes,
        /// <summary>
        /// The long date alone, for events that last all day.
        /// </summary>
        LongDateLongDate,
        LongDateLongTime,
        NormalLongDate,
        NormalLongDateTime,
        WeekdayShort,
        YearMonthDayDotted
    }
}
