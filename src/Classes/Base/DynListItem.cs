using System;
using System.Drawing;
using System.Windows.Forms;
using OtO.Events;

namespace OtO.Classes.Base
{
	/// <summary>
	/// One task of a DynList: its text, its due date and time once set, and whether it is done.
	/// </summary>
	public class DynListItem
	{
		public Control parent;
		public int Height = 40;
		public string Text;
		public DateTime? Due;
		public bool Done;

		public event ShortClickEventHandler ShortClick;

		public DynListItem(string Text)
		{
			this.Text = Text;
		}

		public void Toggle()
		{
			Done = !Done;
			parent.Invalidate();
		}

		public void OnMouseUp(MouseEventArgs e)
		{
			if (ShortClick != null) ShortClick(this, new ShortClickEventArgs(e.X, e.Y, 0, Text));
		}

		/// <summary>
		/// Draws the row at x, y: the text, under it the due date and time when set; a done task is
		/// greyed.
		/// </summary>
		public void Draw(Graphics g, Rectangle ClipRectangle, int x, int y)
		{
			Color colr = Done ? Color.FromArgb(100, 100, 100) : Color.FromArgb(198, 198, 198);
			int w = parent.ClientSize.Width - 10;
			OtO.LightControls.Label.DrawText(g, Text, MainForm.FontRegular, colr, StringAlignment.Near, new Rectangle(x + 5, y, w, 22));
			if (Due.HasValue)
				OtO.LightControls.Label.DrawText(g, Due.Value.ToString("g"), MainForm.FontRegular, colr, StringAlignment.Near, new Rectangle(x + 5, y + 18, w, 22));
		}
	}
}
