/*
 * Shared test helpers: mouse arguments, a 240 by 320 parent form, and press-move-release sequences
 * on a light control. Tests run one at a time, since several of them assign MainForm's static
 * settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OtO.LightControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OtO.Tests
{
	static class Helpers
	{
		public static MouseEventArgs M(int x, int y)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
		}

		public static Form NewParent()
		{
			Form f = new Form();
			f.ClientSize = new Size(240, 320);
			return f;
		}

		public static void drag(LightControl c, int x0, int y0, int x1, int y1)
		{
			c.OnMouseDown(M(x0, y0));
			c.OnMouseMove(M(x1, y1));
			c.OnMouseUp(M(x1, y1));
		}

		public static void tap(LightControl c, int x, int y)
		{
			// A tap is a drag of zero length, and it still sends one move event.
			drag(c, x, y, x, y);
		}
	}
}
