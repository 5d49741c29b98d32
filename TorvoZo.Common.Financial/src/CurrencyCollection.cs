/*
 * Holds currencies keyed by ISOTextCode, so KeyedCollection rejects a second currency with a code
 * already present; ToString joins the codes, for example "EUR,USD".
 */
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace TorvoZo.Common.Financial{
    [Serializable()]
    public class CurrencyCollection:KeyedCollection<string,Currency> {
        #region Overridden
        protected override string GetKeyForItem(Currency item) { return item.ISOTextCode; }

        public override string ToString() {
            if(Count>0) {
                StringBuilder result=new StringBuilder();
                foreach(string s in Dictionary.Keys) {
                    result.Append(s+",");
                }
                // Drops the trailing comma; Count>0 ensures at least one was appended.
                result.Remove(result.Length-1,1);
                return result.ToString();
            }else {
                return "";
            }
        }
        #endregion
    }
}
