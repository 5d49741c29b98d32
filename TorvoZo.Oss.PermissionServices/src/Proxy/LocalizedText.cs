using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TorvoZo.Oss.PermissionServices.Proxy
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class LocalizedText {
        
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

        public string Language
        {
            get
            {
                string languageName = LanguageCode.ToString();
                if (languageName.Length > 2)
                {
                    languageName = languageName.Replace('_', '-');
                }

                return languageName.Substring(0, 1).ToLowerInvariant() + languageName.Substring(1);
            }
        }

        public void SetLanguage(string languageCode)
        {
            if (languageCode.Length > 2)
            {
                languageCode = languageCode.Replace('-', '_');
            }

            try
            {
                LanguageCode = (LanguageCodeEnum) Enum.Parse(typeof(LanguageCodeEnum), languageCode, true);
            }
            catch
            {
                try
                {
                    LanguageCode = (LanguageCodeEnum)Enum.Parse(typeof(LanguageCodeEnum), languageCode.Substring(0,2), true);
                }
                catch
                {
                    LanguageCode = LanguageCodeEnum.en;
                }
            }
        }
    }
}
