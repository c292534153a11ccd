/*
 * Draws a one-month calendar grid: a centred month-and-year title, a row of seven weekday
 * abbreviations, and a fixed block of 42 day cells in six rows of seven. The constructor reads the
 * week start, the weekend start and the swipe direction from MainForm settings. It builds the
 * weekday row once, then calls reset, which works out the month length and starting column from DT
 * and rebuilds the title and every day cell. A quick horizontal swipe moves DT by one month and
 * rebuilds the grid. A short press goes to the day cells, whose DayShortClick serves as this
 * control's public click event.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using OtO.Classes;
using OtO.Events;

namespace OtO.LightControls.Calendar.Month
{
    public class MonthView : LightControl
    {
        /// <summary>
        /// Invariant-culture calendar, used only for the month length so that leap years come out
        /// right; for example, February 2024 gives 29 and February 2023 gives 28.
        /// </summary>
        private System.Globalization.Calendar Cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;

        /// <summary>
        /// Any date inside the month being shown. Only its year and month are used to build the
        /// grid, and month flips move it with AddMonths.
        /// </summary>
        private DateTime DT;

        /// <summary>
        /// The 42 grid cells in row-major order, so index = row * 7 + column. Every reset replaces
        /// them with new objects.
        /// </summary>
        private MonthViewDay[] MonthViewDays;
        private Label lblMonth;
        private Label[] lblWeekDays;

        private int DaysInMonth;
        /// <summary>
        /// 1-based column of day 1, as numbered by getintDayOfWeek. The number of leading blank
        /// cells is this value minus one.
        /// </summary>
        private int FirstDayOfMonth;
        /// <summary>
        /// 1-based column of the first weekend day, numbered the same way as FirstDayOfMonth.
        /// </summary>
        private int FirstWeekEndDay;

        /// <summary>
        /// Tick count and position of the last mouse down. OnMouseUp compares them with the release
        /// to tell a swipe from a tap.
        /// </summary>
        private int MouseDwnT;
        private Point MouseDwn;

        private RM MonthViewRM;

        private string FirstDayOfWeek;
        private string FlipNextMonthGesture;

        private Rectangle FlipArea;

        private Font DayFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);

        public override System.Windows.Forms.Control Parent
        {
            get
            {
                return base.Parent;
            }
            // Passes the new parent to the weekday labels, the day cells and the title, so they
            // all draw on the same surface. Cells built later by reset take Parent themselves.
            set
            {
                foreach (Label lblWeekDay in lblWeekDays)
                    lblWeekDay.Parent = value;
                foreach (MonthViewDay MonthViewDay in MonthViewDays)
                    MonthViewDay.Parent = value;
                base.Parent = lblMonth.Parent = value;
            }
        }

        /// <summary>
        /// Combined delegate of every handler added through DayShortClick. Cells created later by
        /// InitializeMonthViewDays are subscribed to this delegate.
        /// </summary>
        private event DayShortClickEventHandler dayShortClick;

        /// <summary>
        /// Adding or removing a handler updates the stored delegate and every current cell, because
        /// the cells raise the event themselves.
        /// </summary>
        public event DayShortClickEventHandler DayShortClick
        {
            add
            {
                dayShortClick += value;
                foreach (MonthViewDay MonthViewDay in MonthViewDays)
                    MonthViewDay.DayShortClick += value;
            }
            remove
            {
                dayShortClick -= value;
                foreach (MonthViewDay MonthViewDay in MonthViewDays)
                    MonthViewDay.DayShortClick -= value;
            }
        }

        private DateTime getFirstDayOfMonth(DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, 1);
        }

        /// <summary>
        /// Maps a 1-based month to its localized name from the RM resources. Any value outside 1 to
        /// 12 gives a literal placeholder.
        /// </summary>
        private string getMonthName(int mnth)
        {
            switch (mnth)
            {
                case 1: return MonthViewRM.GetString("January");
                case 2: return MonthViewRM.GetString("February");
                case 3: return MonthViewRM.GetString("March");
                case 4: return MonthViewRM.GetString("April");
                case 5: return MonthViewRM.GetString("May");
                case 6: return MonthViewRM.GetString("June");
                case 7: return MonthViewRM.GetString("July");
                case 8: return MonthViewRM.GetString("August");
                case 9: return MonthViewRM.GetString("September");
                case 10: return MonthViewRM.GetString("October");
                case 11: return MonthViewRM.GetString("November");
                case 12: return MonthViewRM.GetString("December");
                default: return "error";
            }
        }

        /// <summary>
        /// Converts a weekday to a 1-based column for the configured first day of the week; for
        /// example, Wednesday is 4 with Sunday first and 5 with Saturday first. Any other
        /// FirstDayOfWeek setting makes every day 0.
        /// </summary>
        private int getintDayOfWeek(DayOfWeek d)
        {
            if (FirstDayOfWeek == "Monday")
            {
                switch (d)
                {
                    case DayOfWeek.Monday: return 1;
                    case DayOfWeek.Tuesday: return 2;
                    case DayOfWeek.Wednesday: return 3;
                    case DayOfWeek.Thursday: return 4;
                    case DayOfWeek.Friday: return 5;
                    case DayOfWeek.Saturday: return 6;
                    case DayOfWeek.Sunday: return 7;
                }
            }
            else if (FirstDayOfWeek == "Sunday")
            {
                switch (d)
                {
                    case DayOfWeek.Monday: return 2;
                    case DayOfWeek.Tuesday: return 3;
                    case DayOfWeek.Wednesday: return 4;
                    case DayOfWeek.Thursday: return 5;
                    case DayOfWeek.Friday: return 6;
                    case DayOfWeek.Saturday: return 7;
                    case DayOfWeek.Sunday: return 1;
                }
            }
            else if (FirstDayOfWeek == "Saturday")
            {
                switch (d)
                {
                    case DayOfWeek.Monday: return 3;
                    case DayOfWeek.Tuesday: return 4;
                    case DayOfWeek.Wednesday: return 5;
                    case DayOfWeek.Thursday: return 6;
                    case DayOfWeek.Friday: return 7;
                    case DayOfWeek.Saturday: return 1;
                    case DayOfWeek.Sunday: return 2;
                }
            }
            return 0;
        }

        /// <summary>
        /// Creates a new title label, the localized month name followed by the year, across the top
        /// 240 by 30 pixels.
        /// </summary>
        private void InitializelblMonth()
        {
            lblMonth = new Label();
            lblMonth.Text = getMonthName(DT.Month) + " " + DT.Year;
            lblMonth.Position = new Rectangle(0, 0, 240, 30);
            lblMonth.FontColor = Color.FromArgb(198, 198, 198);
            lblMonth.Font = MainForm.FontBold;
            lblMonth.HStringAlignment = StringAlignment.Center;
            lblMonth.Parent = Parent;
        }

        /// <summary>
        /// Fills lblWeekDays with abbreviations in the same column order as getintDayOfWeek, so
        /// column i holds the day that maps to i + 1.
        /// </summary>
        private void InitializeWeekDays()
        {
            string[] lables = new string[7];
            Color colr;
            Font font;
            int i;
            if (FirstDayOfWeek == "Monday")
            {
                lables[0] = MonthViewRM.GetString("AbrMonday");
                lables[1] = MonthViewRM.GetString("AbrTuesday");
                lables[2] = MonthViewRM.GetString("AbrWednesday");
                lables[3] = MonthViewRM.GetString("AbrThursday");
                lables[4] = MonthViewRM.GetString("AbrFriday");
                lables[5] = MonthViewRM.GetString("AbrSaturday");
                lables[6] = MonthViewRM.GetString("AbrSunday");
            }
            else if (FirstDayOfWeek == "Sunday")
            {
                lables[1] = MonthViewRM.GetString("AbrMonday");
                lables[2] = MonthViewRM.GetString("AbrTuesday");
                lables[3] = MonthViewRM.GetString("AbrWednesday");
                lables[4] = MonthViewRM.GetString("AbrThursday");
                lables[5] = MonthViewRM.GetString("AbrFriday");
                lables[6] = MonthViewRM.GetString("AbrSaturday");
                lables[0] = MonthViewRM.GetString("AbrSunday");
            }
            else if (FirstDayOfWeek == "Saturday")
            {
                lables[2] = MonthViewRM.GetString("AbrMonday");
                lables[3] = MonthViewRM.GetString("AbrTuesday");
                lables[4] = MonthViewRM.GetString("AbrWednesday");
                lables[5] = MonthViewRM.GetString("AbrThursday");
                lables[6] = MonthViewRM.GetString("AbrFriday");
                lables[0] = MonthViewRM.GetString("AbrSaturday");
                lables[1] = MonthViewRM.GetString("AbrSunday");
            }

            font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
            // Colours the column of FirstWeekEndDay blue and the column after it red. When the
            // first weekend day is in the last column, the red day wraps to column 0. For example,
            // Monday first with a Saturday weekend start gives FirstWeekEndDay 6, so column 5 is
            // blue and column 6 is red.
            if (FirstWeekEndDay == 7)
            {
                for (i = 0; i < 7; i++)
                {
                    if (i == 0) colr = Color.Red;
                    else if (i + 1 == FirstWeekEndDay) colr = Color.Blue;
                    else colr = Color.FromArgb(198, 198, 198);

                    lblWeekDays[i] = new Label();
                    lblWeekDays[i].Text = lables[i];
                    lblWeekDays[i].Font = font;
                    lblWeekDays[i].FontColor = colr;
                    lblWeekDays[i].Width = 33;
                    lblWeekDays[i].Height = 10;
                    // Seven 33-pixel columns span 231 of the 240 pixels, directly below the
                    // 30-pixel title.
                    lblWeekDays[i].X = i * lblWeekDays[i].Width;
                    lblWeekDays[i].Y = 30;
                    lblWeekDays[i].HStringAlignment = StringAlignment.Center;
                }
            }
            else
            {
                for (i = 0; i < 7; i++)
                {
                    // Column index i equals FirstWeekEndDay here, which is the column of the day
                    // after the first weekend day.
                    if (i + 1 == FirstWeekEndDay + 1) colr = Color.Red;
                    else if (i + 1 == FirstWeekEndDay) colr = Color.Blue;
                    else colr = Color.FromArgb(198, 198, 198);

                    lblWeekDays[i] = new Label();
                    lblWeekDays[i].Text = lables[i];
                    lblWeekDays[i].Font = font;
                    lblWeekDays[i].FontColor = colr;
                    lblWeekDays[i].Width = 33;
                    lblWeekDays[i].Height = 10;
                    lblWeekDays[i].X = i * lblWeekDays[i].Width;
                    lblWeekDays[i].Y = 30;
                    lblWeekDays[i].HStringAlignment = StringAlignment.Center;
                }
            }
        }

        /// <summary>
        /// Lays out the grid in three passes that share i: blank cells before day 1, one dated cell
        /// per day, then blank cells up to 42. For example, Monday first with a month starting on
        /// Wednesday gives FirstDayOfMonth 3, so cells 0 and 1 are blank and day 1 goes in cell 2.
        /// A 31-day month then fills cells 2 to 32, and cells 33 to 41 are blank.
        /// </summary>
        private void InitializeMonthViewDays()
        {
            Color colr = Color.FromArgb(198, 198, 198);

            int i;
            // Leading blanks always fall in row 0, so their X needs no modulo.
            for (i = 0; i < FirstDayOfMonth - 1; i++)
            {
                MonthViewDays[i] = new MonthViewDay();
                MonthViewDays[i].imgBtnBackground = MainForm.imgDay;
                MonthViewDays[i].X = i * MonthViewDays[i].Width;
                MonthViewDays[i].Y = 40;
                MonthViewDays[i].Parent = Parent;
                // Blank cells are subscribed to dayShortClick as well.
                MonthViewDays[i].DayShortClick += dayShortClick;
            }

            int Row, d;

            for (d = 1; d <= DaysInMonth;)
            {
                // Row comes from the flat index. The grid starts 40 pixels down, below the title
                // and the weekday row.
                Row = i / 7;
                MonthViewDays[i] = new MonthViewDay(new DateTime(DT.Year, DT.Month, d));
                // The cell whose date is today gets the highlighted background instead of the
                // plain one.
                if (MonthViewDays[i].isToday)
                    MonthViewDays[i].imgBtnBackground = MainForm.imgToday;
                else
                    MonthViewDays[i].imgBtnBackground = MainForm.imgDay;
                MonthViewDays[i].imgBtnPressed = MainForm.imgDaySelected;
                MonthViewDays[i].X = i % 7 * MonthViewDays[i].Width;
                MonthViewDays[i].Y = 40 + Row * MonthViewDays[i].Height;
                MonthViewDays[i].Text = d.ToString();
                MonthViewDays[i].Font = DayFont;
                MonthViewDays[i].FontColor = colr;
                MonthViewDays[i].HStringAlignment = StringAlignment.Center;
                MonthViewDays[i].Name = d.ToString();
                MonthViewDays[i].DayShortClick += dayShortClick;
                MonthViewDays[i].Parent = Parent;
                i++; d++;
            }

            // Pads the grid to 42 cells, six full rows, so Draw and the mouse handlers find every
            // slot filled.
            for (; i < 42; i++)
            {
                Row = i / 7;
                MonthViewDays[i] = new MonthViewDay();
                MonthViewDays[i].imgBtnBackground = MainForm.imgDay;
                MonthViewDays[i].X = i % 7 * MonthViewDays[i].Width;
                MonthViewDays[i].Y = 40 + Row * MonthViewDays[i].Height;
                MonthViewDays[i].Parent = Parent;
                MonthViewDays[i].DayShortClick += dayShortClick;
            }
        }

        /// <summary>
        /// Recomputes the month data from DT and rebuilds the title and all day cells. The weekday
        /// row does not depend on DT and is not rebuilt. MonthViewRM and FirstDayOfWeek must
        /// already be set.
        /// </summary>
        private void reset()
        {
            DaysInMonth = Cal.GetDaysInMonth(DT.Year, DT.Month);
            FirstDayOfMonth = getintDayOfWeek(getFirstDayOfMonth(DT).DayOfWeek);

            InitializelblMonth();
            InitializeMonthViewDays();
        }

        /// <summary>
        /// Order matters here: lblWeekDays and MonthViewDays must be allocated, and FirstDayOfWeek
        /// and MonthViewRM assigned, before InitializeWeekDays and reset use them.
        /// </summary>
        public MonthView(DateTime DT)
        {
            this.DT = DT;

            lblWeekDays = new Label[7];

            FirstDayOfWeek = MainForm.FirstDayOfWeek;
            // The setting is a day name, parsed case-insensitively into a DayOfWeek and then
            // turned into a column number.
            FirstWeekEndDay = getintDayOfWeek((DayOfWeek)Enum.Parse(typeof(DayOfWeek), MainForm.FirstWeekEndDay, true));

            FlipArea = new Rectangle(0, 0, 240, 40);

            FlipNextMonthGesture = MainForm.FlipNextMonthGesture;

            MonthViewRM = new RM();

            MonthViewDays = new MonthViewDay[42];

            InitializeWeekDays();
            reset();
        }

        /// <summary>
        /// Draws the title, then the weekday row, then the cells on top.
        /// </summary>
        public override void Draw(Graphics g, Rectangle ClipRectangle)
        {
            lblMonth.Draw(g, ClipRectangle);
            foreach (Label lblWeekDay in lblWeekDays)
                lblWeekDay.Draw(g, ClipRectangle);
            foreach (MonthViewDay MonthViewDay in MonthViewDays)
                MonthViewDay.Draw(g, ClipRectangle);
        }

        /// <summary>
        /// Records where and when the press started, then passes the event to every cell.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e)
        {
            MouseDwn.X = e.X;
            MouseDwn.Y = e.Y;
            MouseDwnT = Environment.TickCount;
            foreach (MonthViewDay MonthViewDay in MonthViewDays)
                MonthViewDay.OnMouseDown(e);
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            foreach (MonthViewDay MonthViewDay in MonthViewDays)
                MonthViewDay.OnMouseMove(e);
        }

        /// <summary>
        /// A move of more than 20 pixels on either axis counts as a drag, and only a drag finished
        /// within 250 ms can flip the month, judged by its horizontal part alone. With RightToLeft,
        /// a leftward swipe (for example from X 200 to 150, a difference of -50) moves forward one
        /// month and a rightward swipe moves back; LeftToRight is the reverse. A drag that is too
        /// slow or mostly vertical changes nothing and is not passed to the cells.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            if ((Math.Abs(MouseDwn.X - e.X) > 20) || (Math.Abs(MouseDwn.Y - e.Y) > 20))
            {
                if ((Environment.TickCount - MouseDwnT < 250))
                {
                    if (FlipNextMonthGesture == "RightToLeft")
                    {
                        if (e.X - MouseDwn.X < -20)
                        {
                            DT = DT.AddMonths(1);
                            reset();
                            Invalidate();
                        }
                        else if (e.X - MouseDwn.X > 20)
                        {
                            DT = DT.AddMonths(-1);
                            reset();
                            Invalidate();
                        }
                    }
                    else if (FlipNextMonthGesture == "LeftToRight")
                    {
                        if (e.X - MouseDwn.X > 20)
                            DT = DT.AddMonths(1);
                        else if (e.X - MouseDwn.X < -20)
                            DT = DT.AddMonths(-1);

                        // Invalidate itself calls reset, so the grid is rebuilt for the new DT.
                        Invalidate();
                    }
                }
            }
            else
            {
                // Shorter movements are treated as taps and forwarded to every cell.
                foreach (MonthViewDay MonthViewDay in MonthViewDays)
                    MonthViewDay.OnMouseUp(e);
            }
        }

        /// <summary>
        /// Rebuilds the title and grid from DT, then marks the title, weekday labels, cells and the
        /// control itself for repaint. Any change to DT therefore appears once Invalidate is
        /// called.
        /// </summary>
        public override void Invalidate()
        {
            reset();
            lblMonth.Invalidate();
            foreach (Label lblWeekDay in lblWeekDays)
                lblWeekDay.Invalidate();
            foreach (MonthViewDay MonthViewDay in MonthViewDays)
                MonthViewDay.Invalidate();
            base.Invalidate();
        }
    }
}
