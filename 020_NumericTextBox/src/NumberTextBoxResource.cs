/*
 * Supplies the numeric text box's menu labels and validation messages by looking up each name in
 * the embedded resources on every property read. The manager is created on first use and then
 * kept. Each read uses the current Culture, so setting Culture changes the language of the next
 * text fetched.
 */
using System.Globalization;
using System.Resources;

namespace NumericTextBox
{
	/// <summary>
	/// The texts of the NumericTextBox (error messages and context menu), from NumberTextBoxResource.resx.
	/// </summary>
	internal class NumberTextBoxResource
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("NumericTextBox.NumberTextBoxResource", typeof(NumberTextBoxResource).Assembly);
				return resourceMan;
			}
		}

		/// <summary>
		/// When left null, lookups use the thread's current UI culture.
		/// </summary>
		internal static CultureInfo Culture { get; set; }

		private static string Get(string name)
		{
			// Returns null when the name is found in no resource set for the culture or its
			// fallbacks.
			return ResourceManager.GetString(name, Culture);
		}

		internal static string Copy { get { return Get("Copy"); } }
		internal static string Cut { get { return Get("Cut"); } }
		internal static string Delete { get { return Get("Delete"); } }
		internal static string Paste { get { return Get("Paste"); } }
		internal static string SelectAllText { get { return Get("SelectAllText"); } }
		internal static string Undo { get { return Get("Undo"); } }
		internal static string msgAndText { get { return Get("msgAndText"); } }
		internal static string msgCanNotEnterNegativeNumber { get { return Get("msgCanNotEnterNegativeNumber"); } }
		internal static string msgCanNotEnterZero { get { return Get("msgCanNotEnterZero"); } }
		internal static string msgGreaterThan { get { return Get("msgGreaterThan"); } }
		internal static string msgGreaterThanOrEqualTo { get { return Get("msgGreaterThanOrEqualTo"); } }
		internal static string msgLessThanOrEqualTo { get { return Get("msgLessThanOrEqualTo"); } }
		internal static string msgMustEnterInteger { get { return Get("msgMustEnterInteger"); } }
		internal static string msgTextIsEmpty { get { return Get("msgTextIsEmpty"); } }
		internal static string msgTextIsTooLong { get { return Get("msgTextIsTooLong"); } }
	}
}
