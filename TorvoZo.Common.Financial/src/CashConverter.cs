/*
 * Converts Cash to and from a JSON object holding count and totalCount numbers and a cashValue
 * array of denomination/count pairs. WriteJson emits that shape from the cashValue dictionary.
 * ReadJson rebuilds the value only from the cashValue array, adding one Cash per pair onto an
 * empty Cash, so count and totalCount play no part in the result. Denominations pass through the
 * serializer, so its Denomination handling must match on both sides.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

#endregion

namespace TorvoZo.Common.Financial
{
    public class CashConverter : JsonConverter<Cash>
    {

        #region Methods

        public override Cash ReadJson(JsonReader reader, System.Type objectType, Cash existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            JObject obj = JObject.Load(reader);

            // An empty JSON object, or one without a cashValue property, yields the shared
            // Cash.Empty rather than a new instance.
            if (obj.HasValues)
            {
                var cash = new Cash();

                JToken countToken;

                if (obj.TryGetValue("count", out countToken))
                {
                    var count = (int)countToken;
                }

                JToken totalCountToken;

                if (obj.TryGetValue("totalCount", out totalCountToken))
                {
                    var totalCount = (int)totalCountToken;
                }

                Dictionary<Denomination, int> cashValue = new Dictionary<Denomination, int>();

                JToken cashValueToken;

                if (obj.TryGetValue("cashValue", out cashValueToken))
                {
                    foreach (JObject token in (JArray)cashValueToken)
                    {
                        var denomination = (Denomination)token["denomination"].ToObject<Denomination>(serializer);
                        var val = (int)token["count"];
                        // Dictionary.Add throws ArgumentException if a denomination appears twice
                        // in the array, so duplicate entries fail the whole read instead of being
                        // summed.
                        cashValue.Add(denomination, val);
                    }
                    
                    // The total is built by addition: for pairs (d1, 3) and (d2, 1) the result is
                    // new Cash() + Cash(d1, 3) + Cash(d2, 1).
                    foreach (KeyValuePair<Denomination, int> item in cashValue)
                    {
                        cash += new Cash(item.Key, item.Value);
                    }

                    return cash;
                }
                else
                {
                    return Cash.Empty;
                }

            }
            else
            {
                return Cash.Empty;
            }
        }

        public override void WriteJson(JsonWriter writer, Cash objectToWrite, JsonSerializer serializer)
        {
            writer.WriteStartObject();

            writer.WritePropertyName("count");
            serializer.Serialize(writer, objectToWrite.Count);

            writer.WritePropertyName("totalCount");
            serializer.Serialize(writer, objectToWrite.TotalCount);

            writer.WritePropertyName("cashValue");
            // cashValue is read through the non-generic IDictionary so the enumerator exposes Key
            // and Value; each entry becomes one object whose property names are those ReadJson
            // looks up.
            var enumerator = ((IDictionary)objectToWrite.cashValue).GetEnumerator();
            writer.WriteStartArray();

            while (enumerator.MoveNext())
            {

                writer.WriteStartObject();

                writer.WritePropertyName("denomination");
                serializer.Serialize(writer, enumerator.Key);

                writer.WritePropertyName("count");
                serializer.Serialize(writer, enumerator.Value);

                writer.WriteEndObject();
                
            }

            writer.WriteEndArray();


            writer.WriteEndObject();
        }
        #endregion

    }
}
