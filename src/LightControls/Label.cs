using System;
using System.Drawing;

namespace OtO.LightControls
{
	public class Label : LightControl
	{
		public string Text;
		public Font Font;
		public Color FontColor;
		public StringAlignment HStringAlignment;

		public override void Draw(Graphics g, Rectangle ClipRectangle)
		{
			DrawText(g, Text, Font, FontColor, HStringAlignment, Position);
		}

		/// <summary>
		/// Draws a line of text centred vertically in r; an empty text, as on a blank day cell,
		/// draws nothing.
		/// </summary>
		internal static void DrawText(Graphics g, string Text, Font Font, Color FontColor, StringAlignment HStringAlignment, Rectangle r)
		{
			if (String.IsNullOrEmpty(Text)) return;
			StringFormat sf = new StringFormat();
			sf.Alignment = HStringAlignment;
			sf.LineAlignment = StringAlignment.Center;
			using (SolidBrush brush = new SolidBrush(FontColor))
				g.DrawString(Text, Font, brush, r, sf);
		}
	}
}
