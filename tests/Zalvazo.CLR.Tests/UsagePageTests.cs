/*
 * Checks that the "usage,page" text used in XAML converts through UsagePage's registered
 * TypeConverter, usage first and page second.
 */
using System.ComponentModel;
using Xunit;
using Zalvazo.WPF.UserControls;

namespace Zalvazo.CLR.Tests
{
	public class UsagePageTests
	{
		[Fact]
		public void XamlAttributeGivesUsageThenPage()
		{
			UsagePage usagePage = (UsagePage)TypeDescriptor.GetConverter(typeof(UsagePage)).ConvertFromInvariantString("48,1");
			Assert.Equal(48, usagePage.Usage);
			Assert.Equal(1, usagePage.Page);
		}
	}
}
