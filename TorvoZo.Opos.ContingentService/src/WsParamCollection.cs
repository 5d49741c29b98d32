/*
 * Collects named parameters and renders them as a URL query string for ContingentServiceClient,
 * dropping values that mean not given: null or empty text, the text [], and DateTime.MinValue or
 * MaxValue.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Opos.ContingentService
{
    public class WsParamCollection
    {
        /// <summary>
        /// Names must be unique: adding the same name twice makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, object> _Params = new Dictionary<string,object>();

        public void Add(string name, string value)
        {
            if (!String.IsNullOrEmpty(value) && value != "[]")
                _Params.Add(name, value);
        }

        public void Add(string name, int value)
        {
            _Params.Add(name, value);
        }

        public void Add(string name, DateTime value)
        {
            if (value != DateTime.MinValue && value != DateTime.MaxValue)
                _Params.Add(name, value);
        }

        public void Add(string name, bool value)
        {
            _Params.Add(name, value.ToString());
        }

        public override string ToString()
        {
            string result = null;
            foreach (string key in _Params.Keys)
            {
                object value = _Params[key];
                string text;
                if (value is DateTime)
                {
                    // Dates use the sortable pattern yyyy-MM-ddTHH:mm:ss and are not escaped;
                    // every other value is percent-escaped.
                    text = ((DateTime)value).ToString("s");
                }
                else
                {
                    text = Uri.EscapeDataString(value.ToString());
                }
                if (result == null)
                    result = key + "=" + text;
                else
                    result = result + "&" + key + "=" + text;
            }
            // Returns null, not an empty string, when no parameter was kept.
            return result;
        }
    }
}
