/*
 * A button-like picker that draws a background image and four side-by-side wheels for date, hour,
 * minute and AM/PM. Each wheel shows the previous value, the current value in bold, and the next
 * value at Y+15, Y+40 and Y+65. The constructor only fixes the four column rectangles from X and
 * Y. The labels are created by initLabels, which runs whenever DateTime is set, so DateTime must
 * be assigned before the control is drawn. On mouse up, a vertical drag of more than 25 pixels
 * inside a column moves DT by that column's step and rebuilds every label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using OtO.LightControls;
using OtO.Classes;

namespace OtO.LightControls
{
    public class DateWheel : Button
    {
        private RM DateWheelRM;

        private DateTime DT;

        public DateTime DateTime
        {
            get { return DT; }
            // Setting the value rebuilds all the labels from it.
            set
            {
                DT = value;
                initLabels();
            }
        }

        /// <summary>
        /// Column rectangles used for both hit testing and label layout: 0 is the date, 1 the hour,
        /// 2 the minute and 3 AM/PM.
        /// </summary>
        private Rectangle[] Regions;

        private Label[] lblAMPM;
        private Label[] lblMinutes;
        private Label[] lblHours;
        private Label[] lblDates;

        /// <summary>
        /// Maps a 1-based month to its localized abbreviation from the RM resources. Any other
        /// value gives a literal placeholder.
        /// </summary>
        private string getMonthAbr(int mnth)
        {
            switch (mnth)
            {
                case 1: return DateWheelRM.GetString("AbrJan");
                case 2: return DateWheelRM.GetString("AbrFeb");
                case 3: return DateWheelRM.GetString("AbrMar");
                case 4: return DateWheelRM.GetString("AbrApr");
                case 5: return DateWheelRM.GetString("AbrMay");
                case 6: return DateWheelRM.GetString("AbrJun");
                case 7: return DateWheelRM.GetString("AbrJul");
                case 8: return DateWheelRM.GetString("AbrAug");
                case 9: return DateWheelRM.GetString("AbrSep");
                case 10: return DateWheelRM.GetString("AbrOct");
                case 11: return DateWheelRM.GetString("AbrNov");
                case 12: return DateWheelRM.GetString("AbrDec");
                default: return "error";
            }
        }

        private string getDayAbr(DayOfWeek d)
        {
            switch (d)
            {
                case DayOfWeek.Monday: return DateWheelRM.GetString("AbrMonday");
                case DayOfWeek.Tuesday: return DateWheelRM.GetString("AbrTuesday");
                case DayOfWeek.Wednesday: return DateWheelRM.GetString("AbrWednesday");
                case DayOfWeek.Thursday: return DateWheelRM.GetString("AbrThursday");
                case DayOfWeek.Friday: return DateWheelRM.GetString("AbrFriday");
                case DayOfWeek.Saturday: return DateWheelRM.GetString("AbrSaturday");
                case DayOfWeek.Sunday: return DateWheelRM.GetString("AbrSunday");
                default: return "Error";
            }
        }

        /// <summary>
        /// Rebuilds all eleven labels from DT. Each wheel's previous and next values come from
        /// DateTime arithmetic, so they roll over across hours, days, months and years.
        /// </summary>
        private void initLabels()
        {
            lblAMPM = new Label[2];
            lblAMPM[0] = new Label();
            lblAMPM[1] = new Label();

            // The AM/PM wheel shows only two values. In the afternoon, AM moves to the top slot
            // and PM is centred; in the morning, AM is centred and PM sits below. OnMouseUp reads
            // these Y positions to tell which half is current.
            if (DT.Hour >= 12)
            {
                lblAMPM[0].Position = new Rectangle(Regions[3].X, Y + 15, Regions[3].Width, 25);
                lblAMPM[0].Font = MainForm.FontRegular;
                lblAMPM[0].FontColor = Color.FromArgb(150, 150, 150);
                lblAMPM[0].HStringAlignment = StringAlignment.Center;
                lblAMPM[0].Text = "AM";

                lblAMPM[1].Position = new Rectangle(Regions[3].X, Y + 40, Regions[3].Width, 25);
                lblAMPM[1].Font = MainForm.FontBold;
                lblAMPM[1].FontColor = Color.FromArgb(70, 70, 70);
                lblAMPM[1].HStringAlignment = StringAlignment.Center;
                lblAMPM[1].Text = "PM";
            }
            else
            {
                lblAMPM[0].Position = new Rectangle(Regions[3].X, Y + 40, Regions[3].Width, 25);
                lblAMPM[0].Font = MainForm.FontBold;
                lblAMPM[0].FontColor = Color.FromArgb(70, 70, 70);
                lblAMPM[0].HStringAlignment = StringAlignment.Center;
                lblAMPM[0].Text = "AM";

                lblAMPM[1].Position = new Rectangle(Regions[3].X, Y + 65, Regions[3].Width, 25);
                lblAMPM[1].Font = MainForm.FontRegular;
                lblAMPM[1].FontColor = Color.FromArgb(150, 150, 150);
                lblAMPM[1].HStringAlignment = StringAlignment.Center;
                lblAMPM[1].Text = "PM";
            }

            lblMinutes = new Label[3];
            lblMinutes[0] = new Label();
            lblMinutes[1] = new Label();
            lblMinutes[2] = new Label();

            lblMinutes[0].Position = new Rectangle(Regions[2].X, Y + 15, Regions[2].Width, 25);
            lblMinutes[0].Font = MainForm.FontRegular;
            lblMinutes[0].FontColor = Color.FromArgb(150, 150, 150);
            lblMinutes[0].HStringAlignment = StringAlignment.Center;
            // Minutes step by 5 and carry into the hour; for example, at 10:58 the neighbours are
            // 53 and 3. Values are not zero-padded.
            lblMinutes[0].Text = DT.AddMinutes(-5).Minute.ToString();

            lblMinutes[1].Position = new Rectangle(Regions[2].X, Y + 40, Regions[2].Width, 25);
            lblMinutes[1].Font = MainForm.FontBold;
            lblMinutes[1].FontColor = Color.FromArgb(70, 70, 70);
            lblMinutes[1].HStringAlignment = StringAlignment.Center;
            lblMinutes[1].Text = DT.Minute.ToString();

            lblMinutes[2].Position = new Rectangle(Regions[2].X, Y + 65, Regions[2].Width, 25);
            lblMinutes[2].Font = MainForm.FontRegular;
            lblMinutes[2].FontColor = Color.FromArgb(150, 150, 150);
            lblMinutes[2].HStringAlignment = StringAlignment.Center;
            lblMinutes[2].Text = DT.AddMinutes(5).Minute.ToString();

            lblHours = new Label[3];
            lblHours[0] = new Label();
            lblHours[1] = new Label();
            lblHours[2] = new Label();

            lblHours[0].Position = new Rectangle(Regions[1].X, Y + 15, Regions[1].Width, 25);
            lblHours[0].Font = MainForm.FontRegular;
            lblHours[0].FontColor = Color.FromArgb(150, 150, 150);
            lblHours[0].HStringAlignment = StringAlignment.Center;
            // Uses a 12-hour display: hours above 12 lose 12, hour 0 shows 12, and 12 stays 12.
            // For example, at 00:30 the previous hour is 23, shown as 11.
            if (DT.AddHours(-1).Hour > 12)
                lblHours[0].Text = (DT.AddHours(-1).Hour - 12).ToString();
            else if (DT.AddHours(-1).Hour == 0)
                lblHours[0].Text = "12";
            else
                lblHours[0].Text = DT.AddHours(-1).Hour.ToString();

            lblHours[1].Position = new Rectangle(Regions[1].X, Y + 40, Regions[1].Width, 25);
            lblHours[1].Font = MainForm.FontBold;
            lblHours[1].FontColor = Color.FromArgb(70, 70, 70);
            lblHours[1].HStringAlignment = StringAlignment.Center;
            if (DT.Hour > 12)
                lblHours[1].Text = (DT.Hour - 12).ToString();
            else if (DT.Hour == 0)
                lblHours[1].Text = "12";
            else
                lblHours[1].Text = DT.Hour.ToString();

            lblHours[2].Position = new Rectangle(Regions[1].X, Y + 65, Regions[1].Width, 25);
            lblHours[2].Font = MainForm.FontRegular;
            lblHours[2].FontColor = Color.FromArgb(150, 150, 150);
            lblHours[2].HStringAlignment = StringAlignment.Center;
            if (DT.AddHours(1).Hour > 12)
                lblHours[2].Text = (DT.AddHours(1).Hour - 12).ToString();
            else if (DT.AddHours(1).Hour == 0)
                lblHours[2].Text = "12";
            else
                lblHours[2].Text = DT.AddHours(1).Hour.ToString();

            lblDates = new Label[3];
            lblDates[0] = new Label();
            lblDates[1] = new Label();
            lblDates[2] = new Label();

            lblDates[0].Position = new Rectangle(Regions[0].X, Y + 15, Regions[0].Width, 25);
            lblDates[0].Font = MainForm.FontRegular;
            lblDates[0].FontColor = Color.FromArgb(150, 150, 150);
            lblDates[0].HStringAlignment = StringAlignment.Center;
            // Shows weekday, month and day. For example, the day after January 31 shows the
            // February abbreviation and 1.
            lblDates[0].Text = getDayAbr(DT.AddDays(-1).DayOfWeek) + " " + getMonthAbr(DT.AddDays(-1).Month) + " " + DT.AddDays(-1).Day;

            lblDates[1].Position = new Rectangle(Regions[0].X, Y + 40, Regions[0].Width, 25);
            lblDates[1].Font = MainForm.FontBold;
            lblDates[1].FontColor = Color.FromArgb(70, 70, 70);
            lblDates[1].HStringAlignment = StringAlignment.Center;
            lblDates[1].Text = getDayAbr(DT.DayOfWeek) + " " + getMonthAbr(DT.Month) + " " + DT.Day;

            lblDates[2].Position = new Rectangle(Regions[0].X, Y + 65, Regions[0].Width, 25);
            lblDates[2].Font = MainForm.FontRegular;
            lblDates[2].FontColor = Color.FromArgb(150, 150, 150);
            lblDates[2].HStringAlignment = StringAlignment.Center;
            lblDates[2].Text = getDayAbr(DT.AddDays(1).DayOfWeek) + " " + getMonthAbr(DT.AddDays(1).Month) + " " + DT.AddDays(1).Day;
        }

        /// <summary>
        /// Fixed layout from the current X and Y: a 100-pixel date column, then three 41-pixel
        /// columns at offsets 100, 143 and 185, each as tall as the control.
        /// </summary>
        private void initRegions()
        {
            Regions = new Rectangle[4];
            Regions[0] = new Rectangle(X, Y, 100, Height);
            Regions[1] = new Rectangle(X + 100, Y, 41, Height);
            Regions[2] = new Rectangle(X + 143, Y, 41, Height);
            Regions[3] = new Rectangle(X + 185, Y, 41, Height);
        }

        /// <summary>
        /// X and Y must be set before initRegions, which derives every column from them. No labels
        /// are built here.
        /// </summary>
        public DateWheel(Image imgBtnBackground, int X, int Y, Control Parent)
        {
            this.Parent = Parent;
            this.X = X;
            this.Y = Y;
            this.imgBtnBackground = imgBtnBackground;

            DateWheelRM = new RM();

            initRegions();
        }

        /// <summary>
        /// Draws the background first, then all the labels over it.
        /// </summary>
        public override void Draw(Graphics g, Rectangle r)
        {
            g.DrawImage(imgBtnBackground, X, Y);

            lblAMPM[0].Draw(g, r);
            lblAMPM[1].Draw(g, r);

            foreach (Label lblMinute in lblMinutes)
                lblMinute.Draw(g, r);

            foreach (Label lblHour in lblHours)
                lblHour.Draw(g, r);

            foreach (Label lblDate in lblDates)
                lblDate.Draw(g, r);
        }

        /// <summary>
        /// Each column checks whether the release point falls inside it and measures the drag from
        /// the inherited MouseDownY. A drag up by more than 25 pixels steps forward; a drag down by
        /// more than 25 pixels steps back.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            if (Regions[3].Contains(e.X, e.Y))
            {
                // A drag up works only when AM is centred, meaning its label sits below the top
                // slot; it adds 12 hours to reach PM. A drag down works only when PM is centred
                // and subtracts 12 hours. For example, 9:00 becomes 21:00, which still shows as 9.
                if ((e.Y - MouseDownY < -25) && (lblAMPM[0].Y > Y + 15))
                {
                    DT = DT.AddHours(12);
                    initLabels();
                }
                else if ((e.Y - MouseDownY > 25) && (lblAMPM[1].Y < Y + 65))
                {
                    DT = DT.AddHours(-12);
                    initLabels();
                }
            }

            if (Regions[2].Contains(e.X, e.Y))
            {
                // Minute steps of 5 can carry into the hour and date, and initLabels shows the
                // carried values.
                if (e.Y - MouseDownY < -25)
                {
                    DT = DT.AddMinutes(5);
                    initLabels();
                }
                else if (e.Y - MouseDownY > 25)
                {
                    DT = DT.AddMinutes(-5);
                    initLabels();
                }
            }

            if (Regions[1].Contains(e.X, e.Y))
            {
                if (e.Y - MouseDownY < -25)
                {
                    DT = DT.AddHours(1);
                    initLabels();
                    Invalidate();
                }
                else if (e.Y - MouseDownY > 25)
                {
                    DT = DT.AddHours(-1);
                    initLabels();
                    Invalidate();
                }
            }

            // Day steps change the date but keep the time of day.
            if (Regions[0].Contains(e.X, e.Y))
            {
                if (e.Y - MouseDownY < -25)
                {
                    DT = DT.AddDays(1);
                    initLabels();
                }
                else if (e.Y - MouseDownY > 25)
                {
                    DT = DT.AddDays(-1);
                    initLabels();
                }
            }

            // Passes the release on to the Button base class after any change.
            base.OnMouseUp(e);
        }
    }
}
