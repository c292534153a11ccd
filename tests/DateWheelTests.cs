/*
 * Drives a DateWheel with vertical swipes and checks which part of its DateTime each column
 * changes.
 */
using System;
using System.Drawing;
using OtO.LightControls;
using Xunit;
using static OtO.Tests.Helpers;

namespace OtO.Tests
{
	public class DateWheelTests
	{
		[Fact]
		public void UpwardSwipeMovesTheColumnItEndsInAndAShortMoveNothing()
		{
			DateWheel w = new DateWheel(new Bitmap(226, 90), 7, 40, NewParent());
			w.DateTime = new DateTime(2026, 1, 15, 9, 30, 0);
			// A 40 pixel upward swipe adds a day in the first column, as 15 → 16. At x 125, 170
			// and 210 the swipe adds an hour, adds five minutes, and switches to PM.
			drag(w, 50, 120, 50, 80);
			Assert.Equal(new DateTime(2026, 1, 16, 9, 30, 0), w.DateTime);
			drag(w, 125, 120, 125, 80);
			Assert.Equal(new DateTime(2026, 1, 16, 10, 30, 0), w.DateTime);
			drag(w, 170, 120, 170, 80);
			Assert.Equal(new DateTime(2026, 1, 16, 10, 35, 0), w.DateTime);
			drag(w, 210, 120, 210, 80);
			Assert.Equal(new DateTime(2026, 1, 16, 22, 35, 0), w.DateTime);
			// PM is already chosen; so is a 25 pixel move too short.
			drag(w, 210, 120, 210, 80);
			drag(w, 50, 120, 50, 95);
			Assert.Equal(new DateTime(2026, 1, 16, 22, 35, 0), w.DateTime);
		}
	}
}
