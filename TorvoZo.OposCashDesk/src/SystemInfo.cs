/*
 * Holds the process's culture and language details in a single instance built by the static
 * constructor and reached through Instance(). Refresh re-reads them after the current culture
 * changes. Static helpers return a control's DPI scale relative to 96, and AvailablePrinters lists
 * installed printer names.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
	class SystemInfo
	{
		// fields
		private static SystemInfo _systemInfo;
		private string _cultureInfo;
		private string _osLanguage;
		private string _defaultLanguage;

		// actions
		static public float ScaleXdpi(Control control)
		{
			Graphics graph = control.CreateGraphics();
			// 96 DPI gives 1, and 144 DPI gives 1.5.
			if (graph.DpiX == 96) return 1;
			else return graph.DpiX / (float)96;
		}
		static public float ScaleYdpi(Control control)
		{
			Graphics graph = control.CreateGraphics();
			if (graph.DpiY == 96) return 1;
			else return graph.DpiY / (float)96;
		}

		static SystemInfo()
		{
			_systemInfo = new SystemInfo();
		}

		public void Test1()
		{
		}

        // internals
		private SystemInfo()
		{
			LoadSystemInfo();
		}
		private void LoadSystemInfo()
		{
			_cultureInfo = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag.ToString();
			// Takes the first two characters of the tag, lowercased, so "de-CH" becomes "de". This
			// requires a tag of at least two characters.
			_osLanguage = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag.Substring(0, 2).ToLower();
			_defaultLanguage = "en";
		}
		public static SystemInfo Instance()
		{
			return _systemInfo;
		}
		public void Refresh()
		{
			LoadSystemInfo();
		}

		public string CultureInfo
		{
			get { return _cultureInfo; }
		}
		public string OSLanguage
		{
			get { return _osLanguage; }
		}
		public string OSLanguageDefault
		{
			get { return _defaultLanguage; }
		}
		public List<string> AvailablePrinters()
		{
			List<string> list = new List<string>();
			System.Collections.IEnumerator printerEnumerator = PrinterSettings.InstalledPrinters.GetEnumerator();
			while (printerEnumerator.MoveNext()) list.Add(printerEnumerator.Current.ToString());
			return list;
		}

		#region Pirced ticket product
		public int ImageVerticalOffset
		{
			get { return 6; }
		}
		#endregion
	}
}
