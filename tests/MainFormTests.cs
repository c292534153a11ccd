/*
 * Drives a whole MainForm through taps and checks due dates and the calendar's day lists. Each tap
 * first paints the form into a bitmap, so the containers have drawn state. It overwrites Tasks.txt
 * in the base directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static OtO.Tests.Helpers;

namespace OtO.Tests
{
	public class MainFormTests
	{
		private class TestForm : MainForm
		{
			public void tap(int x, int y)
			{
				using (Bitmap b = new Bitmap(240, 320))
				using (Graphics g = Graphics.FromImage(b))
					OnPaint(new PaintEventArgs(g, ClientRectangle));
				OnMouseDown(M(x, y));
				OnMouseUp(M(x, y));
			}
		}

		[Fact]
		public void SavedTaskIsListedOnItsDayInTheCalendar()
		{
			File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tasks.txt"), new string[] { "a", "b", "c" });
			TestForm f = new TestForm();
			Assert.Equal(3, f.Tasks.Count);
			// Opens task b in the second 40 pixel row under the 30 pixel title, then taps Save;
			// the wheel started at now, so b is due today.
			f.tap(100, 90);
			f.tap(230, 15);
			Assert.Equal(DateTime.Today, f.Tasks[1].Due.Value.Date);
			// Opening task a and tapping Cancel leaves a without a due date.
			f.tap(100, 50);
			f.tap(10, 15);
			Assert.Null(f.Tasks[0].Due);

			// The title bar opens the menu, and its second entry opens the calendar.
			f.tap(120, 15);
			f.tap(120, 45);
			DateTime today = DateTime.Today;
			// Gives today's cell index for weeks starting on Monday: the weekday of the 1st,
			// shifted so that Monday is 0, plus the day minus 1. For 15 January 2026 this is (4 +
			// 6) % 7 + 14 = 17, row 2, column 3.
			int i = ((int)new DateTime(today.Year, today.Month, 1).DayOfWeek + 6) % 7 + today.Day - 1;
			f.tap(i % 7 * 33 + 16, 40 + i / 7 * 33 + 16);
			// The day list holds only task b, so tapping its first row opens b.
			f.tap(100, 50);
			Assert.Same(f.Tasks[1], f.Task);
		}
	}
}
