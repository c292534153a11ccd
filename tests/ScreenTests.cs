/*
 * Builds a Screen from Containers, to each of which frame adds a 240 wide TextButton at y 30.
 * Checks how taps and drawing depend on which container has Focus; draw paints the whole Screen
 * into the shown bitmap over black.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OtO.Events;
using OtO.LightControls;
using Xunit;
using static OtO.Tests.Helpers;

namespace OtO.Tests
{
	public class ScreenTests
	{
		private Form parent = NewParent();
		private Screen screen = new Screen();
		private Bitmap shown = new Bitmap(240, 320);
		private string clicked;

		private Container frame(Container c, string name)
		{
			TextButton btn = new TextButton();
			btn.imgBtnBackground = new Bitmap(240, 30);
			btn.Y = 30;
			btn.Name = name;
			btn.ShortClick += delegate(object s, ShortClickEventArgs e) { clicked = e.Name; };
			c.Parent = parent;
			c.add(btn);
			screen.add(c);
			return c;
		}

		private void draw()
		{
			using (Graphics g = Graphics.FromImage(shown))
			{
				g.Clear(Color.Black);
				screen.Draw(g, new Rectangle(0, 0, 240, 320));
			}
		}

		public ScreenTests()
		{
			screen.Parent = parent;
		}

		[Fact]
		public void MouseReachesTheFocusedContainerOnly()
		{
			frame(new Container(new Bitmap(240, 320)), "base");
			frame(new Container(new Bitmap(120, 60)), "menu").Focus = true;
			draw();
			// The point 60, 45 lies inside both buttons, but only the focused menu's fires, and
			// OnMouseUp returns true.
			screen.OnMouseDown(M(60, 45));
			Assert.True(screen.OnMouseUp(M(60, 45)));
			Assert.Equal("menu", clicked);
			clicked = null;
			// x 200 lies outside the menu's 120 by 60 image, so no button fires, not even the
			// base's, and OnMouseUp returns false.
			screen.OnMouseDown(M(200, 45));
			Assert.False(screen.OnMouseUp(M(200, 45)));
			Assert.Null(clicked);
		}

		[Fact]
		public void UnfocusedPanelPaintsAroundASmallOverlayAfterAFullScreenOne()
		{
			Bitmap red = new Bitmap(240, 320);
			using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
			Container panel = frame(new Container(red), "base");
			// The panel's screenshot is painted red before the full-screen overlay covers it.
			panel.Draw();
			Container full = frame(new Container(new Bitmap(240, 320)), "full");
			full.Focus = true;
			draw();
			screen.remove(full);
			frame(new Container(new Bitmap(120, 60)), "menu").Focus = true;
			draw();
			// Once the full-screen overlay is removed and a small menu is focused, a point outside
			// the menu shows the red panel again.
			Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(200, 200).ToArgb());
		}
	}
}
