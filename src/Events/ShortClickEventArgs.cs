/*
 * Event data for a short click: its coordinates, a vertical delta and a name, with a day variant
 * that also carries a date.
 */
using System;
namespace OtO.Events
{
	public class ShortClickEventArgs : EventArgs
	{  
        // ReadOnly fields
		public readonly Int32   X;
		public readonly Int32   Y;
        public readonly Int32   Deltay;
		public readonly string	Name;

        public ShortClickEventArgs(Int32 x, Int32 y, Int32 deltay, string name)
        {
            X = x;
            Y = y;
            Deltay = deltay;
			Name = name;
		}
	}
    
    public class DayShortClickEventArgs : ShortClickEventArgs
    {
    	public DateTime Date;
    	
    	public DayShortClickEventArgs(Int32 x, Int32 y, Int32 deltay, string name, DateTime Date) : base(x,y,deltay,name)
    	{
    		this.Date = Date;
    	}	
    }
}
