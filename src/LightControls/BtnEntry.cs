using System;
using System.Drawing;
using OtO.Events;

namespace OtO.LightControls
{
	/// <summary>
	/// What a ListFloatingFrame or ListFullScreenFrame builds one of its buttons from.
	/// </summary>
	public class BtnEntry
	{
		public string Text;
		public string Name;
		public StringAlignment HStringAlignment;
		public ShortClickEventHandler ShortClickEventHandler;
	}
}
