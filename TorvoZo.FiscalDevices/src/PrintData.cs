/*
 * Wraps text to print as a serializable value; ToExtendedString puts it under a line with the type
 * name and a colon.
 */
using System;
using System.Text;

namespace TorvoZo.FiscalDevices 
{
	[Serializable]
	public class PrintData
	{
		private string _text;

		public string Text => _text;

		public PrintData(string text)
		{
			_text = text;
		}

		public string ToExtendedString()
		{
			var builder = new StringBuilder(GetType().ToString());
			builder.AppendLine(":");
			builder.AppendFormat("{0}", Text);
			builder.AppendLine();
			return builder.ToString();
		}
	}
}
