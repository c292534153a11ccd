using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using OtO.Classes.Base;
using OtO.Classes.Composite;
using OtO.Events;
using Xunit;
using static OtO.Tests.Helpers;

namespace OtO.Tests
{
	public class DynListTests
	{
		private DynListItem[] items = new DynListItem[10];
		private DynListItem tapped;
		private object menu;
		private DynList list;

		// Ten rows of 40 pixels under the 30 pixel title: the list scrolls from indexY 30 to -80.
		public DynListTests()
		{
			list = new DynList(new Bitmap(240, 320), NewParent());
			list.MenuClick += delegate(object sender) { menu = sender; };
			for (int i = 0; i < items.Length; i++)
			{
				items[i] = new DynListItem(i.ToString());
				items[i].ShortClick += delegate(object s, ShortClickEventArgs e) { tapped = (DynListItem)s; };
				list.add(items[i]);
			}
		}

		private DynListItem tapAt(int y)
		{
			tapped = null;
			tap(list, 100, y);
			return tapped;
		}

		// A second move of zero leaves no flick behind.
		private void slide(int y0, int y1)
		{
			list.OnMouseDown(M(100, y0));
			list.OnMouseMove(M(100, y1));
			list.OnMouseMove(M(100, y1));
			list.OnMouseUp(M(100, y1));
		}

		[Fact]
		public void DragScrollsWithinItsBoundsAndATouchStopsAFlick()
		{
			Assert.Same(items[0], tapAt(35));
			// A flick to indexY -70; the touch that stops it taps nothing.
			drag(list, 100, 300, 100, 200);
			Assert.Null(tapAt(35));
			Assert.Same(items[2], tapAt(35));
			slide(300, 50);
			Assert.Same(items[2], tapAt(35));
			slide(50, 300);
			Assert.Same(items[0], tapAt(35));
		}

		[Fact]
		public void RowsPastTheBottomScrollAndRowsThatFitGoBackUnderTheTitle()
		{
			// Eight rows, 320 pixels under the title: the list scrolls from indexY 30 to 0.
			list = new DynList(new Bitmap(240, 320), NewParent());
			for (int i = 0; i < 8; i++)
				list.add(items[i]);
			slide(300, 100);
			Assert.Same(items[1], tapAt(55));
			list.remove(items[7]);
			Assert.Same(items[0], tapAt(55));
		}

		[Fact]
		public void HeldPressTogglesTheItemUnderItWithoutTappingIt()
		{
			list.OnMouseDown(M(100, 95));
			DateTime end = DateTime.Now.AddMilliseconds(400);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			list.OnMouseUp(M(100, 95));
			Assert.True(items[1].Done);
			Assert.False(items[0].Done || items[2].Done);
			Assert.Null(tapped);
		}

		[Fact]
		public void ReleaseOnTheTitleBarRaisesMenuClick()
		{
			tap(list, 100, 15);
			Assert.Same(list, menu);
			Assert.Null(tapped);
		}
	}
}
