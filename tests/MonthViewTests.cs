/*
 * Puts a MonthView in a Container and checks three things: taps on day cells, month flips by
 * horizontal swipe, and the week layout for each first day of week. Cells are 33 pixels square
 * under a 40 pixel header, so a cell's centre is at column * 33 + 16, 40 + row * 33 + 16. Tests
 * that change MainForm's static settings restore them in finally.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using OtO.Events;
using OtO.LightControls;
using OtO.LightControls.Calendar.Month;
using Xunit;
using static OtO.Tests.Helpers;

namespace OtO.Tests
{
	public class MonthViewTests
	{
		private DateTime tapped;
		private MonthView view;

		private Container calendar(DateTime dt)
		{
			view = new MonthView(dt);
			view.DayShortClick += delegate(object s, DayShortClickEventArgs e) { tapped = e.Date; };
			Container c = new Container(new Bitmap(240, 320));
			// Parent is set before add, so the view gets the form as its parent.
			c.Parent = NewParent();
			c.add(view);
			return c;
		}

		// The cell at column 6 of row 2 holds a date in every month.
		private DateTime tapRow2Column6(Container c)
		{
			tap(c, 6 * 33 + 16, 40 + 2 * 33 + 16);
			return tapped;
		}

		[Fact]
		public void TapOnADayRaisesItsDateAndABlankCellNothing()
		{
			Container c = calendar(new DateTime(2026, 1, 15));
			tap(c, 3 * 33 + 16, 40 + 2 * 33 + 16);
			Assert.Equal(new DateTime(2026, 1, 15), tapped);
			tapped = DateTime.MinValue;
			// Row 0, column 0 is blank in January 2026, when weeks start on Monday, because the
			// 1st falls in column 3.
			tap(c, 16, 56);
			Assert.Equal(DateTime.MinValue, tapped);
		}

		[Fact]
		public void QuickSwipeFlipsTheMonthBothWaysUnderEachGestureAndASlowDragDoesNot()
		{
			try
			{
				foreach (string gesture in new string[] { "RightToLeft", "LeftToRight" })
				{
					MainForm.FlipNextMonthGesture = gesture;
					Container c = calendar(new DateTime(2026, 1, 15));
					// A swipe in the direction named by FlipNextMonthGesture moves forward,
					// January to February, and two swipes the other way reach December.
					int next = gesture == "RightToLeft" ? -80 : 80;
					drag(c, 120, 150, 120 + next, 150);
					Assert.Equal(2, tapRow2Column6(c).Month);
					drag(c, 120, 150, 120 - next, 150);
					drag(c, 120, 150, 120 - next, 150);
					Assert.Equal(12, tapRow2Column6(c).Month);
					c.OnMouseDown(M(120, 150));
					// A press held 300 ms before its release counts as a slow drag and leaves
					// December shown.
					Thread.Sleep(300);
					c.OnMouseUp(M(120 + next, 150));
					Assert.Equal(12, tapRow2Column6(c).Month);
				}
			}
			finally { MainForm.FlipNextMonthGesture = "RightToLeft"; }
		}

		[Fact]
		public void HeadersAndDaysFollowFirstDayOfWeek()
		{
			// January 15, 2026 is a Thursday: the 4th, 5th and 6th column of a week starting on
			// Monday, Sunday and Saturday.
			string[] firstDays = { "Monday", "Sunday", "Saturday" };
			try
			{
				for (int col = 3; col < 6; col++)
				{
					MainForm.FirstDayOfWeek = firstDays[col - 3];
					Container c = calendar(new DateTime(2026, 1, 15));
					Label[] headers = (Label[])typeof(MonthView).GetField("lblWeekDays", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
					Assert.Equal(firstDays[col - 3].Substring(0, 3), headers[0].Text);
					// Whichever column holds Saturday, its header is blue and the next one,
					// Sunday, is red.
					int saturday = Array.FindIndex(headers, delegate(Label l) { return l.Text == "Sat"; });
					Assert.Equal(Color.Blue, headers[saturday].FontColor);
					Assert.Equal(Color.Red, headers[(saturday + 1) % 7].FontColor);
					tap(c, col * 33 + 16, 40 + 2 * 33 + 16);
					Assert.Equal(new DateTime(2026, 1, 15), tapped);
				}
			}
			finally { MainForm.FirstDayOfWeek = "Monday"; }
		}
	}
}
