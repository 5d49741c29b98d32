/*
 * Turns JSON text into a tree of JsonValueNode objects by jumping between structural characters
 * with IndexOfAny instead of reading token by token. Parse stores the text and resets the cursor
 * curIndex, which all the parse methods share, so one instance handles one parse at a time.
 * ParseValue dispatches on the next '[', '{', '"', ',', '}' or ']', and ParseArray, ParseObject
 * and ParseProperty call back into it; each moves curIndex past what it consumed and past one
 * trailing comma. Quoted strings are unescaped, while numbers, true, false and null come back as
 * JsonStringValueNode holding the raw text, spaces included, before the next delimiter.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.ApplicationBase.GeoInfo
{
    /// <summary>
    /// Common base so that arrays and properties can hold any kind of value; it has no members of
    /// its own.
    /// </summary>
    public abstract class  JsonValueNode
    {
    }

    public class JsonNumberValueNode : JsonValueNode
    {
        private decimal _value;

        public JsonNumberValueNode(decimal value) 
        {
            _value = value;
        }

        public decimal Value { get { return _value; } }

        public override string ToString()
        {
            return _value.ToString();
        }
    }

    public class JsonBooleanValueNode : JsonValueNode
    {
        private bool _value;

        public JsonBooleanValueNode(bool value)
        {
            _value = value;
        }

        public bool Value { get { return _value; } }

        public override string ToString()
        {
            return _value.ToString();
        }
    }

    public class JsonNullValueNode : JsonValueNode
    {
        public override string ToString()
        {
            return "null";
        }

    }

    /// <summary>
    /// Array of JSONValueNodes
    /// </summary>
    public class JsonArrayNode : JsonValueNode
    {
        private List<JsonValueNode> _values = new List<JsonValueNode>();

        public List<JsonValueNode> Values { get { return _values; } }

        public void Add(JsonValueNode value)
        {
            _values.Add(value);
        }

        public override string ToString()
        {
            return "{Array: " + _values.Count.ToString() + " values}";
        }
    }

    public class JsonObjectNode : JsonValueNode
    {
        /// <summary>
        /// Properties keep their parsed order, and a repeated key is added again rather than
        /// replacing the earlier one.
        /// </summary>
        private List<JsonPropertyNode> _properties = new List<JsonPropertyNode>();

        public List<JsonPropertyNode> Properties { get { return _properties; } }

        public void Add(JsonPropertyNode value)
        {
            _properties.Add(value);
        }

        public override string ToString()
        {
            return "{Object: " + _properties.Count.ToString() + " properties}";
        }
    }

    public class JsonPropertyNode
    {
        private string _key;
        private JsonValueNode _value;

        public JsonPropertyNode(string key, JsonValueNode value)
        {
            _key = key;
            _value = value;
        }

        public string Key { get { return _key; } }
        public JsonValueNode Value { get { return _value; } }

        public override string ToString()
        {
            return _key + "=" + _value.ToString();
        }
    }

    class JsonParser
    {
        private string _json;
        private int curIndex;

        /// <summary>
        /// Returns the first value found from the start of the text, or null if the text holds none
        /// of the characters ParseValue looks for; text after that first value is not read.
        /// </summary>
        public JsonValueNode Parse(string json)
        {
            _json = json;
            curIndex = 0;

            return ParseValue();
        }

        /// <summary>
        /// Collects values until ParseValue returns null. That happens on a ']' with nothing before
        /// it, on an empty token before ',' or '}', or at the end of the text. For [1,2] the calls
        /// give "1" (consuming the comma), then "2" (stopping on the ']'), then null, which
        /// consumes the ']'.
        /// </summary>
        private JsonArrayNode ParseArray()
        {
            JsonArrayNode arr = new JsonArrayNode();
            while (true)
            {
                JsonValueNode value = ParseValue();
                if (value == null) break;

                arr.Add(value);
            }
            return arr;
        }

        /// <summary>
        /// Called with curIndex just past '{'. Each '"' found starts a property, and the '}' ends
        /// the object and is consumed together with one following comma; if neither is found, the
        /// object is returned as it stands. Tracing {"a":1}: the quote at 1 starts property a, its
        /// value "1" stops on the '}' at 6, and the loop then finds that '}' and leaves curIndex at
        /// 7.
        /// </summary>
        private JsonObjectNode ParseObject()
        {
            int index;
            JsonObjectNode result = new JsonObjectNode();

            while (true)
            {
                char? c = FindNextToken(curIndex, out index, '"', '}');
                if (c == null) return result;

                if (c.Value == '"')
                {
                    curIndex = index + 1;
                    result.Add(ParseProperty());
                }
                else if (c.Value == '}')
                {
                    break;
                }
            }
            curIndex = index + 1;
            if (_json.Length > curIndex && _json[curIndex] == ',') curIndex++;
            return result;
        }

        /// <summary>
        /// Called just past the opening quote of the key. The key is everything up to the next ':',
        /// trimmed and stripped of its closing quote, so "a" : 1 gives key a. With no ':' left, it
        /// returns null and leaves curIndex unchanged.
        /// </summary>
        private JsonPropertyNode ParseProperty()
        {
            JsonPropertyNode result = null;

            int index;
            char? c = FindNextToken(curIndex, out index, ':');
            if (c != null)
            {
                string propertyName = _json.Substring(curIndex, index - curIndex).Trim().TrimEnd('"');
                curIndex = index + 1;
                result = new JsonPropertyNode(propertyName, ParseValue());
            }
            return result;
        }

        private JsonValueNode ParseValue()
        {
            JsonValueNode result = null;

            int index;
            char? c = FindNextToken(curIndex, out index,  '[', '{', '"', ',', '}', ']');
            if (c != null)
            {
                switch (c)
                {
                    case '[':
                        curIndex = index + 1;
                        result = ParseArray();
                        break;

                    case '{':
                        curIndex = index + 1;
                        result = ParseObject();
                        break;

                    case '"':
                        curIndex = index + 1;
                        // The string runs to the next unescaped '"', its escapes decoded on the
                        // way. With no closing quote, IndexOfAny gives -1 and the read throws.
                        System.Text.StringBuilder text = new System.Text.StringBuilder();
                        int nextIndex = _json.IndexOfAny(new char[] { '"', '\\' }, curIndex);
                        while (_json[nextIndex] == '\\')
                        {
                            text.Append(_json, curIndex, nextIndex - curIndex);
                            char escaped = _json[nextIndex + 1];
                            curIndex = nextIndex + 2;
                            switch (escaped)
                            {
                                case 'b': text.Append('\b'); break;
                                case 'f': text.Append('\f'); break;
                                case 'n': text.Append('\n'); break;
                                case 'r': text.Append('\r'); break;
                                case 't': text.Append('\t'); break;
                                case 'u':
                                    text.Append((char)Convert.ToInt32(_json.Substring(curIndex, 4), 16));
                                    curIndex += 4;
                                    break;
                                // '"', '\\' and '/' stand for themselves.
                                default: text.Append(escaped); break;
                            }
                            nextIndex = _json.IndexOfAny(new char[] { '"', '\\' }, curIndex);
                        }
                        text.Append(_json, curIndex, nextIndex - curIndex);
                        result = new JsonStringValueNode(text.ToString());
                        curIndex = nextIndex + 1;
                        if (_json.Length > curIndex && _json[curIndex] == ',') curIndex++;
                        break;

                    // A bare token ended by a comma, such as a number in a list; the comma is
                    // consumed. An empty token gives null, which also ends an enclosing array.
                    case ',':
                        string token = _json.Substring(curIndex, index - curIndex);
                        if (token.Length > 0)
                        {
                            result = new JsonStringValueNode(token);
                        }
                        curIndex = index + 1;
                        break;

                    // The token is kept but the '}' is not consumed, so ParseObject can see it and
                    // close the object.
                    case '}':
                        string tokenBeforeBrace = _json.Substring(curIndex, index - curIndex);
                        if (tokenBeforeBrace.Length > 0)
                        {
                            result = new JsonStringValueNode(tokenBeforeBrace);
                        }
                        curIndex = index;
                        break;

                    case ']':
                        string tokenBeforeBracket = _json.Substring(curIndex, index - curIndex);
                        if (tokenBeforeBracket.Length > 0)
                        {
                            result = new JsonStringValueNode(tokenBeforeBracket);
                            // The ']' is left unconsumed so the next call ends the array.
                            curIndex = index;
                        }
                        else
                        {
                            curIndex = index + 1;
                            if (_json.Length > curIndex && _json[curIndex] == ',') curIndex++;
                        }
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first of the given characters at or after startIndex and sets index to its
        /// position. When none is left, it returns null with index -1; an out-of-range start or
        /// null text is caught and handled the same way.
        /// </summary>
        private char? FindNextToken(int startIndex, out int index, params char[] tokens)
        {
            index = -1;
            try
            {
                index = _json.IndexOfAny(tokens, startIndex);
                if (index > -1)
                {
                    return _json[index];
                }
            }
            catch 
            {}
            return null;
        }
    }
}
