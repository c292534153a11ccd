/*
 * Checks where ListFloatingFrame and ListFullScreenFrame place the buttons built from BtnEntry
 * values, by tapping points and reading which handler ran.
 */
using System;
using System.Drawing;
using OtO.Events;
using OtO.LightControls;
using Xunit;
using static OtO.Tests.Helpers;

namespace OtO.Tests
{
	public class FrameTests
	{
		private string clicked;

		private BtnEntry[] entries(params string[] names)
		{
			return Array.ConvertAll(names, delegate(string name)
			{
				BtnEntry entry = new BtnEntry();
				// Text and Name are equal, so the name reported in the event identifies the button
				// that was tapped.
				entry.Text = entry.Name = name;
				entry.ShortClickEventHandler = delegate(object s, ShortClickEventArgs e) { clicked = e.Name; };
				return entry;
			});
		}

		private string tapAt(Container c, int x, int y)
		{
			clicked = null;
			tap(c, x, y);
			return clicked;
		}

		[Fact]
		public void FloatingFrameStacksItsButtonsUnderEachOther()
		{
			// The frame sits at x 60, so x 30 lies left of it and hits nothing; its two buttons
			// are found at y 15 and y 45.
			ListFloatingFrame f = new ListFloatingFrame(new Bitmap(120, 60), NewParent(), entries("All", "Calendar"), 60);
			Assert.Equal("All", tapAt(f, 100, 15));
			Assert.Equal("Calendar", tapAt(f, 100, 45));
			Assert.Null(tapAt(f, 30, 15));
		}

		[Fact]
		public void FullScreenFramePutsCancelLeftAndSaveRightInTheTitleBar()
		{
			// The first two entries go to the left and right ends of the title bar; a third is
			// placed in the body below it.
			ListFullScreenFrame f = new ListFullScreenFrame(new Bitmap(240, 320), NewParent(), entries("Cancel", "Save", "Delete"), "Task");
			Assert.Equal("Cancel", tapAt(f, 10, 15));
			Assert.Equal("Save", tapAt(f, 230, 15));
			Assert.Equal("Delete", tapAt(f, 120, 45));
		}
	}
}
