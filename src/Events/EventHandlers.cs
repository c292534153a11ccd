/*
 * Handler types for taps: a plain tap, a tap on a calendar day, and a menu tap that carries only
 * its sender.
 */
using System;
namespace OtO.Events
{
	public delegate void ShortClickEventHandler(object sender, ShortClickEventArgs e);
	public delegate void DayShortClickEventHandler(object sender, DayShortClickEventArgs e);
	public delegate void MenuClickEventHandler(object sender);
}
