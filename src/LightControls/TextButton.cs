/*
 * A Button that writes a line of text over its image and passes each short click, arguments
 * unchanged, to the subscribers of ShortClick.
 */
using System;
using System.Drawing;
using OtO.Events;

namespace OtO.LightControls
{
	public class TextButton : Button
	{
		public string Text;
		public Font Font;
		public Color FontColor;
		public StringAlignment HStringAlignment;

		public event ShortClickEventHandler ShortClick;

		public override void Draw(Graphics g, Rectangle ClipRectangle)
		{
			// The image is drawn first so that the text lies on top of it; an empty text draws
			// nothing.
			base.Draw(g, ClipRectangle);
			Label.DrawText(g, Text, Font, FontColor, HStringAlignment, Position);
		}

		protected override void OnShortClick(ShortClickEventArgs e)
		{
			if (ShortClick != null) ShortClick(this, e);
		}
	}
}
