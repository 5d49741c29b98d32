namespace TorvoZo.Oss.OrderServices.Proxy {
    using System.Collections.Generic;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public partial class LocalizedText {
        
        private LanguageCodeEnum languageCodeField;
        
        private string textField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LanguageCodeEnum LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }

        public string Language {
            get {
                string language = this.LanguageCode.ToString();

                if (language.Length > 2) {
                    language = language.Replace('_', '-');
                }
                return language.Substring(0, 1).ToLowerInvariant() + language.Substring(1);
            }
        }

        public void SetLanguage (string languageCode)
        {
            if (languageCode.Length > 2) {
                languageCode = languageCode.Replace ('-', '_');
            }
            try {
                this.LanguageCode = (LanguageCodeEnum)System.Enum.Parse (typeof (LanguageCodeEnum), languageCode, true);
            } catch {
                try {
                    this.LanguageCode = (LanguageCodeEnum)System.Enum.Parse (typeof (LanguageCodeEnum), languageCode.Substring (0, 2), true);
                } catch {
                    this.LanguageCode = LanguageCodeEnum.en;
                }
            }
        }

        internal static List<Common.LocalizedText>? Convert (IList<LocalizedText> localizedTexts)
        {
            List<Common.LocalizedText>                          ossLocalizedTexts = null;

            if (localizedTexts != null)
            {
                foreach (LocalizedText localizedText in localizedTexts)
                {
                    if (ossLocalizedTexts == null)
                    {
                        ossLocalizedTexts = new List <Common.LocalizedText>();
                    }
                    ossLocalizedTexts.Add (localizedText.Convert ());
                }
            }

            return ossLocalizedTexts;
        }

        internal Common.LocalizedText? Convert() { 
            return new Common.LocalizedText (OrderServices.Proxy.LanguageCodeHelper.Convert (this.LanguageCode), this.Text);
        }
    }
}
