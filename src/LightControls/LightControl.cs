/*
 * Gives a windowless control its bounds and visibility; by default it draws nothing and ignores
 * the mouse, so subclasses override only what they need.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OtO.LightControls
{
	/// <summary>
	/// A control without a window of its own, drawn on its parent and repainted through it.
	/// </summary>
	public class LightControl
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;
		public bool Visible = true;
		public string Name = "";

		private Control parent;
		/// <summary>
		/// Virtual so a subclass can react when attached, as Container sizes its screenshot bitmap
		/// to the parent's client area.
		/// </summary>
		public virtual Control Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		public Rectangle Position
		{
			get { return new Rectangle(X, Y, Width, Height); }
			set
			{
				X = value.X;
				Y = value.Y;
				Width = value.Width;
				Height = value.Height;
			}
		}

		public virtual void Draw(Graphics g, Rectangle ClipRectangle)
		{
		}

		public virtual void OnMouseDown(MouseEventArgs e)
		{
		}

		public virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		public virtual void OnMouseUp(MouseEventArgs e)
		{
		}

		public virtual void Invalidate()
		{
			// Parent must be set first; only the current bounds are repainted.
			parent.Invalidate(Position);
		}
	}
}
