using System;
using OtO.Events;

namespace OtO.LightControls.Calendar.Month
{
    /// <summary>
    /// One cell of the month grid. A tap on a dated cell raises DayShortClick with its date; a
    /// blank cell has no date and raises nothing.
    /// </summary>
    public class MonthViewDay : TextButton
    {
        private DateTime? Date;
        public bool isToday;

        public event DayShortClickEventHandler DayShortClick;

        public MonthViewDay()
        {
        }

        public MonthViewDay(DateTime Date)
        {
            this.Date = Date;
            isToday = Date == DateTime.Today;
        }

        protected override void OnShortClick(ShortClickEventArgs e)
        {
            if (Date.HasValue && DayShortClick != null)
                DayShortClick(this, new DayShortClickEventArgs(e.X, e.Y, e.Deltay, e.Name, Date.Value));
        }
    }
}
