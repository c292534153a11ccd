/*
 * Looks up text in the "OtO.Resource" resources. When MainForm.Language is "OtO" it uses the
 * lookup without a culture; otherwise it uses that language's culture.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace OtO.Classes
{
	public class RM
	{
		private ResourceManager RescourceM;
		private CultureInfo ci;
		private bool OtO = false;
		
		public RM()
		{
			RescourceM = new ResourceManager("OtO.Resource", Assembly.GetExecutingAssembly());
			if(MainForm.Language == "OtO") 
			{
				this.OtO = true;
			}
			else 
			{
				ci = new CultureInfo(MainForm.Language);
			}
		}
			
		public string GetString(string String)
		{
			if(this.OtO) return RescourceM.GetString(String);
			else return RescourceM.GetString(String, ci);
		}
	}
}
