/*
 * Shows a vertically scrolling list of items below a 30-pixel title bar, with drag scrolling, a
 * fling that slows down after release, and press-and-hold toggling. indexY is the screen y of the
 * first item, and items are stacked down from it using their heights. GlobalHeight is the sum of
 * those heights and sets the scroll range. Mouse down stops any fling and starts the 250 ms press
 * timer. Mouse move drags the list and cancels the press. Mouse up either raises MenuClick for the
 * title bar or starts the fling, and sends a short tap to the item under the pointer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OtO.Events;
using OtO.Classes.Base;
using OtO.LightControls;

namespace OtO.Classes.Composite
{
	public class DynList : OtO.LightControls.Container
	{
		protected List<DynListItem> ListItems = new List<DynListItem>();
		/// <summary>
		/// Starts at 30 so the first item sits just below the title bar.
		/// </summary>
		private int indexY = 30;
		private int prevY;
		private int GlobalHeight = 0;
		private int count;
		/// <summary>
		/// Pixels per 10 ms tick. It is set from drag speed and drops toward zero while the fling
		/// runs.
		/// </summary>
		private int velocity;
		
		private int MouseDwnY;
		
		private Timer ScrollTimer = new Timer();
		private Timer PressTimer = new Timer();
		
		private bool scrollable = false;
		/// <summary>
		/// Set when a mouse down stopped a running fling, so that press is treated neither as a tap
		/// nor as a long press.
		/// </summary>
		private bool ForcedStop = false;
		/// <summary>
		/// Set by the long-press handler so the mouse-up that follows does not also deliver a tap.
		/// </summary>
		private bool Toggled = false;
		
		private OtO.LightControls.Label lbl;
		
		private Rectangle MenuArea;
		
		public event MenuClickEventHandler MenuClick;

		public DynList(Image imgBackground, Control Parent) : base(imgBackground)
		{
			this.imgBackground = imgBackground;
			this.Parent = Parent;
			this.Width = this.Parent.ClientSize.Width;
			this.Height = this.Parent.ClientSize.Height;
			this.MenuArea = new Rectangle(0, 0, this.Width, 30);
			
			ScrollTimer.Interval = 10;
			ScrollTimer.Tick += new EventHandler(ScrollTimer_Tick);
			ScrollTimer.Enabled = false;
			
			PressTimer.Interval = 250;
			PressTimer.Tick += new EventHandler(PressTimer_Tick);
			PressTimer.Enabled = false;
			
			lbl = new OtO.LightControls.Label();
			lbl.Parent = this.Parent;
			lbl.Text = "All Tasks";
			lbl.Position = new Rectangle(0, 0, this.Width, 30);
			lbl.Font = MainForm.FontBold;
			lbl.FontColor = Color.White;
			lbl.HStringAlignment = StringAlignment.Center;
			lbl.Visible = true;
			this.add(lbl);
		}
		
		public DynList(Image imgBackground, Control Parent, DynListItem[] aDLI, string Title) : base(imgBackground)
		{
			this.Parent = Parent;
			this.Width = this.Parent.ClientSize.Width;
			this.Height = this.Parent.ClientSize.Height;
			this.MenuArea = new Rectangle(0, 0, this.Width, 30);
			
			ScrollTimer.Interval = 10;
			ScrollTimer.Tick += new EventHandler(ScrollTimer_Tick);
			ScrollTimer.Enabled = false;
			
			PressTimer.Interval = 250;
			PressTimer.Tick += new EventHandler(PressTimer_Tick);
			PressTimer.Enabled = false;
			
			lbl = new OtO.LightControls.Label();
			lbl.Parent = this.Parent;
			lbl.Text = Title;
			lbl.Position = new Rectangle(0, 0, this.Width, 30);
			lbl.Font = MainForm.FontBold;
			lbl.FontColor = Color.White;
			lbl.HStringAlignment = StringAlignment.Center;
			lbl.Visible = true;
			this.add(lbl);
			
			foreach(DynListItem li in aDLI)
			{
				this.add(li);
			}
		}
		
		private void ScrollTimer_Tick(Object sender, EventArgs e)
		{
			// Every fifth tick, velocity moves one step toward zero. For example, a velocity of 6
			// slows to 0 after 30 ticks. Hitting a bound in scrollbounds zeroes velocity and ends
			// the fling on that tick.
			indexY += velocity;
			scrollbounds();
			Parent.Invalidate();
			
			if(++count%5 == 0)
			{
				if (velocity < 0) velocity++;
				else if (velocity > 0) velocity--;
			}
			
			if(velocity == 0)
			{
				ScrollTimer.Enabled = false;
				count = 0;
			}
		}
		
		private void PressTimer_Tick(Object sender, EventArgs e)
		{
			PressTimer.Enabled = false;
			int pos, i = 0;
			
			// Turns the screen y of the press into an offset within the items. The loop adds up
			// item heights to find the item that holds that offset. For example, with indexY 30
			// and items 40 high, a press at y 95 gives pos 65, which falls in the second item (40
			// to 80).
			pos = MouseDwnY - indexY;
			
			if(!ForcedStop)
			foreach(DynListItem dli in ListItems)
			{
				if(pos >= i && pos <i+dli.Height && MouseDwnY >= 30)
				{
					dli.Toggle();
				}
				i += dli.Height;
			}
			
			Toggled = true;
		}
		
		private void scrollbounds()
		{
			// Keeps indexY between Height - GlobalHeight and 30. For example, with Height 300 and
			// GlobalHeight 500, indexY stays between -200 and 30.
			if(indexY > 30)
			{
				indexY = 30;
				velocity = 0;
			}
			else if(indexY + GlobalHeight < Height)
			{
				indexY = Height - GlobalHeight;
				velocity = 0;
			}
		}
		
		public void add(DynListItem dli)
		{
			dli.parent = Parent;
			GlobalHeight += dli.Height;
			ListItems.Add(dli);
			// Scrolling is only enabled once the items are taller than the area below the title bar.
			if(GlobalHeight > Height - 30) scrollable = true;
		}
		
		public void remove(DynListItem li)
		{
			ListItems.Remove(li);
			GlobalHeight -= li.Height;
			// Once the items fit below the title bar again, the list snaps back to the top.
			if(GlobalHeight <= Height - 30)
			{
				scrollable = false;
				indexY = 30;
			}
		}	

		public override void Draw(Graphics g, Rectangle ClipRectangle)
		{
			base.Draw(g, ClipRectangle);
			
			int y;
			y = indexY;
			// Clips out the title bar so items scrolled under it stay hidden. Items lying wholly
			// above or below the area are skipped.
			g.SetClip(new Rectangle(0, 30, this.Width, this.Height-30));
			
			foreach(DynListItem dli in ListItems)
			{
				if(!(y <= 0 - dli.Height || y >= Height))
					dli.Draw(g,ClipRectangle, 0, y);
					
				y += dli.Height;
			}
		}
		
		public override void Draw()
		{
			// Renders the same list into grScreenShot instead of the given Graphics.
			base.Draw(grScreenShot, new Rectangle(0, 0, Parent.ClientSize.Width, Parent.ClientSize.Height));
			
			int y;
			y = indexY;
			grScreenShot.SetClip(new Rectangle(0, 30, this.Width, this.Height-30));
			
			foreach(DynListItem dli in ListItems)
			{
				if(!(y <= 0 - dli.Height || y >= Height))
					dli.Draw(grScreenShot, this.Position, 0, y);
					
				y += dli.Height;
			}
		}

		public override void OnMouseDown(MouseEventArgs e)
		{
			MouseDwnY = prevY = e.Y;
			if (velocity != 0)
			{
				velocity= 0;
				ForcedStop = true;
			}
			ScrollTimer.Enabled = false;
			PressTimer.Enabled = true;
		}
		
		public override void OnMouseMove(MouseEventArgs e)
		{
			if( e.Button == MouseButtons.Left )
			{
				if(scrollable)
				{
					indexY+=e.Y-prevY;
					scrollbounds();
					Parent.Invalidate();
					
					// Half of the last move step becomes the fling speed. Integer division
					// truncates, so a 5-pixel step gives 2 and a 1-pixel step gives 0.
					velocity = (e.Y - prevY) / 2;
					// Moving more than 15 pixels from the press point turns the gesture into a
					// drag, so no long press fires.
					if(Math.Abs(e.Y - MouseDwnY) > 15) PressTimer.Enabled = false;
					prevY = e.Y;
				}
			}
		}
		
		public override void OnMouseUp(MouseEventArgs e)
		{
			PressTimer.Enabled = false;
			if(MenuArea.Contains(e.X, e.Y))
			{
				MenuClick(this);
			}
			else
			{
				if(scrollable) ScrollTimer.Enabled = true;
			}
			
			// A tap is a release within 10 pixels of the press that neither stopped a fling nor
			// followed a long press. It is hit-tested against the items the same way as the long
			// press.
			if(!ForcedStop && Math.Abs(e.Y - MouseDwnY) < 10 && !Toggled)
			{
				int pos, i = 0;
				
				pos = e.Y - indexY;
				foreach(DynListItem dli in ListItems)
				{
					if(pos >= i && pos <i+dli.Height && e.Y >= 30)
					{
						dli.OnMouseUp(e);
					}
					i += dli.Height;
				}
			}
			
			ForcedStop = false;
			Toggled = false;
		}
	}
}
