/*
 * Builds menus as containers of TextButtons, one per BtnEntry, with each entry's handler attached
 * to the button's ShortClick. The floating frame stacks its buttons in a column at a given x and
 * sizes its height to fit them. The full-screen frame places a title label across the top 30
 * pixels and puts buttons named with "Cancel" or "Save" into that bar. All other buttons are
 * stacked below the bar.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace OtO.LightControls
{
	public class ListFloatingFrame : OtO.LightControls.Container
	{
		private void initList(BtnEntry[] btns)
		{
			TextButton btn;
			// pos starts at the frame top and ends at the bottom of the last button. Since Y is 0
			// when the constructor calls this, the height becomes the total button height.
			int pos = Y;
			foreach(BtnEntry entry in btns)
			{
				btn = new TextButton();
				btn.imgBtnBackground = MainForm.imgButton;
				btn.imgBtnPressed = MainForm.imgButtonP;
				btn.X = X;
				btn.Y = pos;
				btn.Text = entry.Text;
				btn.ShortClick += entry.ShortClickEventHandler;
				btn.HStringAlignment = entry.HStringAlignment;
				btn.Width = Width;
				btn.Font = MainForm.FontRegular;
				btn.FontColor = Color.FromArgb(198, 198, 198);
				if(entry.Name != "") btn.Name = entry.Name;
				pos += btn.Height;
				this.add(btn);
			}
			Height = pos;
		}
		
		public ListFloatingFrame(Image imgBackground, Control parent, BtnEntry[] btns, int x) : base(imgBackground)
		{
			this.imgBackground = imgBackground;
			Width = imgBackground.Width;
			Height = imgBackground.Height;
			X = x;
			Y = 0;
			Parent = parent;
			initList(btns);
		}
	}
	public class ListFullScreenFrame : OtO.LightControls.Container
	{
		private void initList(BtnEntry[] btns)
		{
			TextButton btn;
			int pos = 30;
			foreach(BtnEntry entry in btns)
			{
				btn = new TextButton();
				btn.Text = entry.Text;
				btn.ShortClick += entry.ShortClickEventHandler;
				btn.HStringAlignment = entry.HStringAlignment;
				btn.Width = Width;
				btn.FontColor = Color.FromArgb(198, 198, 198);
				if(entry.Name != "") btn.Name = entry.Name;
				
				// A Cancel button is placed at the left of the title bar and a Save button at its
				// right, each centred in the 30-pixel bar. For example, a button 20 high gets Y 5.
				// These buttons do not take a row in the stacked list.
				if(entry.Name != null && entry.Name.IndexOf("Cancel") != -1)
				{
					btn.Font = new Font(FontFamily.GenericSansSerif,7,FontStyle.Bold);
					btn.imgBtnBackground = MainForm.imgBtnCancel;
					btn.X = 5;
					btn.Y = (30-btn.Height)/2;
				}
				else
				if(entry.Name != null && entry.Name.IndexOf("Save") != -1)
				{
					btn.Font = new Font(FontFamily.GenericSansSerif,7,FontStyle.Bold);
					btn.imgBtnBackground = MainForm.imgBtnSave;
					btn.X = Parent.ClientSize.Width -btn.Width - 5;
					btn.Y = (30-btn.Height)/2;
				}
				else
				{
					btn.X = X;
					btn.Font = MainForm.FontRegular;
					btn.imgBtnBackground = MainForm.imgButton;
					btn.imgBtnPressed = MainForm.imgButtonP;
					btn.Y = pos;
					pos += btn.Height;
				}
				
				this.add(btn);
			}
		}
		
		private void initTitle(string Title)
		{
			Label lbl = new Label();
			lbl.Position = new Rectangle(0, 0, Parent.ClientSize.Width, 30);
			lbl.Font = MainForm.FontBold;
			lbl.FontColor = Color.FromArgb(198, 198, 198);
			lbl.HStringAlignment = StringAlignment.Center;
			lbl.Text = Title;
			this.add(lbl);
		}
		
		public ListFullScreenFrame(Image imgBackground, Control parent, BtnEntry[] btns, string Title) : base(imgBackground)
		{
			this.imgBackground = imgBackground;
			Width = imgBackground.Width;
			Height = imgBackground.Height;
			X = 0;
			Y = 0;
			
			// Parent must be set before initList and initTitle, because both read
			// Parent.ClientSize.
			Parent = parent;
			initList(btns);
			initTitle(Title);
		}
	}
}
