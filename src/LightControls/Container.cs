using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OtO.LightControls
{
	/// <summary>
	/// A panel of light controls on a background image. Draw() paints it into imgScreenShot, an
	/// image of the parent's whole client area, from which Screen draws it while it has no focus.
	/// </summary>
	public class Container : LightControl
	{
		public Image imgBackground;
		public Image imgScreenShot;
		public Graphics grScreenShot;
		public bool Focus;

		private List<LightControl> Controls = new List<LightControl>();

		public Container(Image imgBackground)
		{
			this.imgBackground = imgBackground;
			Width = imgBackground.Width;
			Height = imgBackground.Height;
		}

		public override Control Parent
		{
			get { return base.Parent; }
			set
			{
				base.Parent = value;
				imgScreenShot = new Bitmap(value.ClientSize.Width, value.ClientSize.Height);
				grScreenShot = Graphics.FromImage(imgScreenShot);
			}
		}

		/// <summary>
		/// The control is drawn on the container's parent.
		/// </summary>
		public void add(LightControl c)
		{
			c.Parent = Parent;
			Controls.Add(c);
		}

		public override void Draw(Graphics g, Rectangle ClipRectangle)
		{
			g.DrawImage(imgBackground, Position);
			foreach (LightControl c in Controls)
				if (c.Visible) c.Draw(g, ClipRectangle);
		}

		public virtual void Draw()
		{
			Draw(grScreenShot, new Rectangle(0, 0, imgScreenShot.Width, imgScreenShot.Height));
		}

		public override void OnMouseDown(MouseEventArgs e)
		{
			foreach (LightControl c in Controls)
				c.OnMouseDown(e);
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			foreach (LightControl c in Controls)
				c.OnMouseMove(e);
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			foreach (LightControl c in Controls)
				c.OnMouseUp(e);
		}
	}
}
