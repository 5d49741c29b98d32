// Written from its callers (the first commit names it but does not hold it): a text in one
// language, as names and descriptions of catalog items come from the services.
using System;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// A text together with the language it is written in (a language code such as "de",
	/// "de_AT" or "en_GB").
	/// </summary>
	[Serializable]
	public class LocalizedText
	{
		private string _language;

		public LocalizedText()
		{
		}

		public LocalizedText(LanguageCode languageCode, string text)
		{
			_language = languageCode.ToString();
			Text = text;
		}

		/// <summary>
		/// The language code as it was set.
		/// </summary>
		public string Language
		{
			get { return _language; }
		}

		/// <summary>
		/// The language as LanguageCode ("de_AT" gives De_AT); Undefined when it names none.
		/// </summary>
		public LanguageCode LanguageCode
		{
			get
			{
				LanguageCode code;
				if (!string.IsNullOrEmpty(_language) && Enum.TryParse(_language.Replace('-', '_'), true, out code) && Enum.IsDefined(typeof(LanguageCode), code))
					return code;
				return LanguageCode.Undefined;
			}
		}

		public string Text { get; set; }

		public void SetLanguage(string language)
		{
			_language = language;
		}

		public LocalizedText Clone()
		{
			LocalizedText clone = new LocalizedText();
			clone._language = _language;
			clone.Text = Text;
			return clone;
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
