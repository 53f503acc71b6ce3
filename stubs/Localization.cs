// Stand-in for the maker's localization helpers (C1.Util.Localization). No translations ship, so
// every string is given back as it is.
using System.ComponentModel;

namespace C1.Util.Localization
{
	public static class C1Localizer
	{
		public static string GetString(string text)
		{
			return text;
		}
	}

	public class C1DescriptionAttribute : DescriptionAttribute
	{
		public C1DescriptionAttribute(string key, string description) : base(C1Localizer.GetString(description))
		{
		}
	}
}
