/*
 * Hosts the app. Settings, fonts and images are loaded once into statics, and each line of
 * Tasks.txt becomes a task in Tasks, shown in a DynList that is the Screen's base panel. Taps go
 * to Screen, whose controls raise the handlers here. Those handlers only record the next panel,
 * overlay or animation in NextPanel, NextOverlay and Anim, and OnMouseUp puts them in place after
 * Screen has dispatched the release. A task tap opens a full-screen frame with a date wheel, whose
 * Save writes the due time back; the calendar lists the tasks due on a tapped day.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OtO.Classes.Base;
using OtO.Classes.Composite;
using OtO.Events;
using OtO.LightControls;
using OtO.LightControls.Calendar.Month;

namespace OtO
{
	/// <summary>
	/// The 240 x 320 window. Its base panel is a task list or the calendar; the menu and the task
	/// frame slide down over it.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// These are read once, when the class loads, and a missing key gives null; tests assign
		/// the fields directly to switch behaviour.
		/// </summary>
		public static string Language = ConfigurationManager.AppSettings["Language"];
		public static string FirstDayOfWeek = ConfigurationManager.AppSettings["FirstDayOfWeek"];
		public static string FirstWeekEndDay = ConfigurationManager.AppSettings["FirstWeekEndDay"];
		public static string FlipNextMonthGesture = ConfigurationManager.AppSettings["FlipNextMonthGesture"];

		public static Font FontBold = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
		public static Font FontRegular = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Regular);

		/// <summary>
		/// Each image comes from the Images folder beside the executable. A missing file makes
		/// Image.FromFile throw during type initialisation, so no form can be created.
		/// </summary>
		public static Image imgButton = load("Button.png");
		public static Image imgButtonP = load("ButtonP.png");
		public static Image imgBtnCancel = load("BtnCancel.png");
		public static Image imgBtnSave = load("BtnSave.png");
		public static Image imgDay = load("Day.png");
		public static Image imgToday = load("Today.png");
		public static Image imgDaySelected = load("DaySelected.png");
		private static Image imgBackground = load("Background.png");
		private static Image imgMenu = load("Menu.png");
		private static Image imgDateWheel = load("DateWheel.png");

		/// <summary>
		/// Tasks holds every task read from the file; Task is the one last opened for editing,
		/// which Save writes its due time to.
		/// </summary>
		internal List<DynListItem> Tasks = new List<DynListItem>();
		internal DynListItem Task;
		private DynList AllTasks;
		private DateWheel Wheel;
		private Screen screen = new Screen();

		// Chosen by the click handlers, put in place once Screen.OnMouseUp has walked its containers.
		private Container NextPanel;
		private Container NextOverlay;
		/// <summary>
		/// Passed to Screen.testanim: "dwn" when a new overlay arrives, "up" to slide the top one
		/// away, and null for no animation.
		/// </summary>
		private string Anim;

		private static Image load(string name)
		{
			// Paths rest on the application base directory, not on the working directory.
			return Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", name));
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}

		public MainForm()
		{
			Text = "OtO";
			ClientSize = new Size(240, 320);
			DoubleBuffered = true;
			screen.Parent = this;

			AllTasks = new DynList(imgBackground, this);
			AllTasks.MenuClick += new MenuClickEventHandler(Menu_Click);
			// Every line, blank ones included, becomes a task with no due date; a missing
			// Tasks.txt makes ReadAllLines throw here.
			foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tasks.txt")))
			{
				DynListItem task = new DynListItem(line);
				task.ShortClick += new ShortClickEventHandler(Task_ShortClick);
				Tasks.Add(task);
				AllTasks.add(task);
			}
			// The base list starts focused, so Screen sends taps to it.
			AllTasks.Focus = true;
			screen.add(AllTasks);
		}

		private void Menu_Click(object sender)
		{
			BtnEntry[] btns = {
				new BtnEntry { Text = "All Tasks", HStringAlignment = StringAlignment.Center, ShortClickEventHandler = new ShortClickEventHandler(AllTasks_ShortClick) },
				new BtnEntry { Text = "Calendar", HStringAlignment = StringAlignment.Center, ShortClickEventHandler = new ShortClickEventHandler(Calendar_ShortClick) }
			};
			// The menu is centred horizontally: with the 240 wide client and a 120 wide image, x
			// is (240 - 120) / 2 = 60.
			NextOverlay = new ListFloatingFrame(imgMenu, this, btns, (ClientSize.Width - imgMenu.Width) / 2);
		}

		private void AllTasks_ShortClick(object sender, ShortClickEventArgs e)
		{
			// The same AllTasks object is shown again, with the same items.
			NextPanel = AllTasks;
			Anim = "up";
		}

		private void Calendar_ShortClick(object sender, ShortClickEventArgs e)
		{
			// A new month view on today's month is built on each visit. Its Container gets its
			// Parent before add, so the view gets the form as its parent and the screenshot bitmap
			// exists.
			MonthView monthView = new MonthView(DateTime.Today);
			monthView.DayShortClick += new DayShortClickEventHandler(Day_ShortClick);
			NextPanel = new Container(imgBackground);
			NextPanel.Parent = this;
			NextPanel.add(monthView);
			Anim = "up";
		}

		private void Day_ShortClick(object sender, DayShortClickEventArgs e)
		{
			// Only the calendar date is compared, so a task due at any time that day is listed;
			// tasks without a due date are skipped. No Anim is set, so the day list replaces the
			// calendar without animation.
			DynListItem[] due = Tasks.FindAll(delegate(DynListItem t) { return t.Due.HasValue && t.Due.Value.Date == e.Date; }).ToArray();
			DynList day = new DynList(imgBackground, this, due, e.Date.ToShortDateString());
			day.MenuClick += new MenuClickEventHandler(Menu_Click);
			NextPanel = day;
		}

		private void Task_ShortClick(object sender, ShortClickEventArgs e)
		{
			// The sender is the DynListItem whose ShortClick fired.
			Task = (DynListItem)sender;
			BtnEntry[] btns = {
				new BtnEntry { Text = "Cancel", Name = "Cancel", HStringAlignment = StringAlignment.Center, ShortClickEventHandler = new ShortClickEventHandler(Cancel_ShortClick) },
				new BtnEntry { Text = "Save", Name = "Save", HStringAlignment = StringAlignment.Center, ShortClickEventHandler = new ShortClickEventHandler(Save_ShortClick) }
			};
			NextOverlay = new ListFullScreenFrame(imgBackground, this, btns, Task.Text);
			// The wheel is centred horizontally, 40 pixels from the top. It starts at the task's
			// due time or, when none is set, at the time the frame opens.
			Wheel = new DateWheel(imgDateWheel, (ClientSize.Width - imgDateWheel.Width) / 2, 40, this);
			Wheel.DateTime = Task.Due ?? DateTime.Now;
			NextOverlay.add(Wheel);
		}

		private void Save_ShortClick(object sender, ShortClickEventArgs e)
		{
			// Save keeps whatever the wheel shows, so a task that never had a date gets the time
			// at which its frame opened.
			Task.Due = Wheel.DateTime;
			Anim = "up";
		}

		private void Cancel_ShortClick(object sender, ShortClickEventArgs e)
		{
			// Cancel leaves Task.Due untouched and only slides the frame away.
			Anim = "up";
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			screen.Draw(e.Graphics, e.ClipRectangle);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			screen.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			screen.OnMouseMove(e);
		}

		/// <summary>
		/// A release outside the focused overlay slides it up. A new overlay replaces the old one
		/// as Containers[1] and slides down; a new panel replaces Containers[0].
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Screen.OnMouseUp returns false for a release outside the focused container, and that
			// dismisses the overlay. The Next fields are applied only after this call, so no
			// handler touches screen.Containers during dispatch.
			if (!screen.OnMouseUp(e)) Anim = "up";
			if (NextPanel != null)
			{
				NextPanel.Focus = true;
				// Only Containers[0] is replaced; an overlay above it is left as it is here.
				screen.Containers[0] = NextPanel;
				NextPanel = null;
				Invalidate();
			}
			if (NextOverlay != null)
			{
				// At most one overlay is kept: an existing one is removed before the new one is
				// added as Containers[1].
				if (screen.Containers.Count > 1) screen.remove((Container)screen.Containers[1]);
				screen.add(NextOverlay);
				NextOverlay = null;
				// A new overlay overrides any "up" set above, so it slides down even when the same
				// release dismissed the old one.
				Anim = "dwn";
			}
			if (Anim != null)
			{
				// Every container repaints its screenshot first, so the animation, drawn with
				// CreateGraphics outside OnPaint, works from current images.
				foreach (Container c in screen.Containers)
					c.Draw();
				using (Graphics g = CreateGraphics())
					screen.testanim(g, 240, Anim);
				Anim = null;
			}
		}
	}
}
