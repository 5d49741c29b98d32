// Written from its callers (the first commit names it but does not hold it): a text in one
// language, as names and descriptions of catalog items come from the services.
using System;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// A text together with the language it is written in.
	/// </summary>
	[Serializable]
	public class LocalizedText
	{
		public LocalizedText()
		{
		}

		public LocalizedText(LanguageCode languageCode, string text)
		{
			LanguageCode = languageCode;
			Text = text;
		}

		public LanguageCode LanguageCode { get; set; }

		public string Text { get; set; }

		/// <summary>
		/// Sets the language from its name, e.g. "De" or "De_AT"; an unknown name gives Undefined.
		/// </summary>
		public void SetLanguage(string languageCode)
		{
			LanguageCode code;
			if (!string.IsNullOrEmpty(languageCode) && Enum.TryParse(languageCode.Replace('-', '_'), true, out code))
				LanguageCode = code;
			else
				LanguageCode = LanguageCode.Undefined;
		}

		public LocalizedText Clone()
		{
			return new LocalizedText(LanguageCode, Text);
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
