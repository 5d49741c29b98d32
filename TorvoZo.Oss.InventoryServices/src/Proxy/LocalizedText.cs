namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System;
    using System.Collections.Generic;
    using System.Text;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class LocalizedText {
        
        private LanguageCodeEnum languageCodeField;
        
        private string textField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LanguageCodeEnum LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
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
                var code = LanguageCode.ToString();
                if (code.Length > 2) {
                    code = code.Replace('_', '-');
                }
                return code.Substring(0, 1).ToLowerInvariant() + code.Substring(1);
            }
        }
        
        public void SetLanguage(string languageCode) {
            if (languageCode.Length > 2) {
                languageCode = languageCode.Replace('-', '_');
            }
            try {
                LanguageCode = (LanguageCodeEnum)Enum.Parse(typeof(LanguageCodeEnum), languageCode, true);
            } catch {
                try {
                    LanguageCode = (LanguageCodeEnum)Enum.Parse(typeof(LanguageCodeEnum), languageCode.Substring(0, 2), true);
                } catch {
                    LanguageCode = LanguageCodeEnum.en;
                }
            }
        }
        
        public override string ToString() {
            return Text;
        }
        
        internal static List<Common.LocalizedText> Convert(IList<LocalizedText> localizedTexts) {
            List<Common.LocalizedText> localized = null;
            if (localizedTexts != null) {
                foreach (var text in localizedTexts) {
                    if (localized == null) {
                        localized = new List<Common.LocalizedText>();
                    }
                    localized.Add(text.Convert());
                }
            }
            return localized;
        }
        
        internal Common.LocalizedText Convert() {
            return new Common.LocalizedText(LanguageCodeHelper.Convert(LanguageCode), Text);
        }    
    }
}
