/*
 * Checks RM.GetString for a full month name and, with Language set to de-DE, for an abbreviation,
 * then restores Language.
 */
using System;
using OtO.Classes;
using Xunit;

namespace OtO.Tests
{
	public class RMTests
	{
		[Fact]
		public void NamesComeFromTheNeutralResourcesWithOtOOrACulture()
		{
			Assert.Equal("January", new RM().GetString("January"));
			MainForm.Language = "de-DE";
			try { Assert.Equal("Dec", new RM().GetString("AbrDec")); }
			finally { MainForm.Language = "OtO"; }
		}
	}
}
