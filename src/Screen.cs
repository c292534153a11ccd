/*
 * Holds the app's containers and draws them: the focused one is drawn live, and the rest come from
 * their saved screenshot images. Mouse input goes only to the focused container. testanim slides
 * the second container in or out over the first and then swaps focus between them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using OtO.LightControls;

namespace OtO
{
	public class Screen
	{
		private Rectangle FocusRectangle;
		private Region UnfocusClipRegion;

		private Control parent;
		public Control Parent
		{
			// Setting Parent also builds the full-client clip region, so it must be set before
			// Draw.
			set
			{
				parent = value;
				UnfocusClipRegion = new Region(new Rectangle(0, 0, parent.ClientSize.Width, parent.ClientSize.Height));
			}
		}
		
		public ArrayList Containers = new ArrayList();     

		public void add(Container c)
		{
			Containers.Add(c);
		}
		
		public void remove(Container c)
		{
			Containers.Remove(c);
		}

		public void Draw(Graphics g, Rectangle ClipRectangle)
		{
			foreach(Container c in Containers)
			{
				if(!c.Visible) continue;
				if(c.Focus)
				{
					c.Draw(g, ClipRectangle);
					// The focused container's position is remembered so that screenshots of the
					// others are not drawn over it. It is also used as the hit area for OnMouseUp.
					FocusRectangle = c.Position;
				}
			}
			
			foreach(Container c in Containers)
			{
				if(!c.Visible) continue;
				if(!c.Focus)
				{
					// The clip is reset to the whole client area for each container before the
					// focus rectangle is cut out again.
					g.Clip = UnfocusClipRegion;
					g.ExcludeClip(FocusRectangle);
					g.DrawImage(c.imgScreenShot, 0, 0);
				}
			}
		}
		
		public bool OnMouseUp(MouseEventArgs e)
		{
			// Returns false for releases outside the focused area so the caller can handle them
			// itself.
			if(!FocusRectangle.Contains(e.X, e.Y))
				return false;
				
			foreach(Container c in Containers)
			{
				if(c.Focus) c.OnMouseUp(e);
			}
			
			return true;
		}
		
		public void OnMouseDown(MouseEventArgs e)
		{
			foreach(Container c in Containers)
			{
				if(c.Focus) c.OnMouseDown(e);
			}
		}
		
		public void OnMouseMove(MouseEventArgs e)
		{
			foreach(Container c in Containers)
			{
				if(c.Focus) c.OnMouseMove(e);
			}
		}
		
		public void testanim(Graphics g, int AnimSpeed, string Anim)
		{
			if (Containers.Count > 1)
			{
				// Blocks in a loop for AnimSpeed milliseconds, redrawing at each pass. The offset
				// grows in proportion to elapsed time. For example, with AnimSpeed 300, Height 200
				// and 150 ms elapsed, the offset is 100.
				g.SetClip(((Container)Containers[1]).Position);
				int before = System.Environment.TickCount;
				int after = before + AnimSpeed;
				int now = System.Environment.TickCount;
				
				switch(Anim)
				{
					case "dwn":
						while( (after-now) > 0 ) {
							int elapsed = now - before;
							int offset = (elapsed*((Container)Containers[1]).Height) / AnimSpeed;
							// Slides container 1 down from above its final place. Focus then moves
							// to it from container 0.
							g.DrawImage(((Container)Containers[1]).imgScreenShot, ((Container)Containers[1]).X, offset-((Container)Containers[1]).Height, ((Container)Containers[1]).Position, GraphicsUnit.Pixel);
							now = System.Environment.TickCount;
						}
						((Container)Containers[1]).Focus = true;
						((Container)Containers[1]).Visible = true;
						((Container)Containers[0]).Focus = false;
						break;
						
					case "up":
						while( (after-now) > 0 ) {
							int elapsed = now - before;
							int offset = (elapsed*((Container)Containers[1]).Height) / AnimSpeed;
							// Slides container 1 upward and fills the strip it uncovers from
							// container 0's screenshot. Focus then returns to container 0.
							g.DrawImage(((Container)Containers[1]).imgScreenShot, ((Container)Containers[1]).X, 0-offset, ((Container)Containers[1]).Position, GraphicsUnit.Pixel);
							g.DrawImage(((Container)Containers[0]).imgScreenShot, new Rectangle(((Container)Containers[1]).X, ((Container)Containers[1]).Height-offset, ((Container)Containers[1]).Width, offset), new Rectangle(((Container)Containers[1]).X, ((Container)Containers[1]).Height-offset, ((Container)Containers[1]).Width, offset), GraphicsUnit.Pixel);
							now = System.Environment.TickCount;
						}
						((Container)Containers[1]).Focus = false;
						((Container)Containers[1]).Visible = false;
						((Container)Containers[0]).Focus = true;
						break;
				}
				
				parent.Invalidate();					
				
			}
		}
	}
}
