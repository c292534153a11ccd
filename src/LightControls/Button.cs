using System;
using System.Drawing;
using System.Windows.Forms;
using OtO.Events;

namespace OtO.LightControls
{
	/// <summary>
	/// An image that can be pressed; a release on it after a press on it is a short click.
	/// </summary>
	public class Button : LightControl
	{
		private Image background;
		public Image imgBtnPressed;
		public int MouseDownY;
		protected bool Pressed;

		/// <summary>
		/// The button takes the size of its background image.
		/// </summary>
		public Image imgBtnBackground
		{
			get { return background; }
			set
			{
				background = value;
				Width = value.Width;
				Height = value.Height;
			}
		}

		public override void Draw(Graphics g, Rectangle ClipRectangle)
		{
			g.DrawImage(Pressed && imgBtnPressed != null ? imgBtnPressed : imgBtnBackground, Position);
		}

		public override void OnMouseDown(MouseEventArgs e)
		{
			if (!Position.Contains(e.X, e.Y)) return;
			Pressed = true;
			MouseDownY = e.Y;
			Invalidate();
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			if (!Pressed) return;
			Pressed = false;
			Invalidate();
			if (Position.Contains(e.X, e.Y))
				OnShortClick(new ShortClickEventArgs(e.X, e.Y, e.Y - MouseDownY, Name));
		}

		protected virtual void OnShortClick(ShortClickEventArgs e)
		{
		}
	}
}
