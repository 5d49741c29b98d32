/*
 * Converts TokenExchange to and from a JSON object with a referenceCurrency and a tokenValues
 * array of denomination/nominalValue pairs. ReadJson first collects the pairs into a dictionary,
 * then builds the TokenExchange from the reference currency and replays each pair through
 * AddTokenValue. WriteJson emits the same shape from the _tokenValues field. A JSON null, an empty
 * object or an object without referenceCurrency all read back as null.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorvoZo.Common.Financial;

#endregion

namespace TorvoZo.Common.Financial
{
    public class TokenExchangeConverter : JsonConverter<TokenExchange>
    {

        #region Methods

        public override TokenExchange ReadJson(JsonReader reader, System.Type objectType, TokenExchange existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // The null check must come before JObject.Load, because that call expects the reader
            // to be at the start of an object and fails on a null token.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            JObject obj = JObject.Load(reader);

            if (obj.HasValues)
            {
                Currency referenceCurrency = null;

                Dictionary<Denomination, decimal> tokenValues = new Dictionary<Denomination, decimal>();
            
                JToken currencyToken;

                if (obj.TryGetValue("referenceCurrency", out currencyToken))
                {
                    referenceCurrency = currencyToken.ToObject<Currency>(serializer);
                }

                JToken tokenValuesToken;

                if (obj.TryGetValue("tokenValues", out tokenValuesToken))
                {
                    foreach (JObject token in (JArray)tokenValuesToken)
                    {
                        var denomination = token["denomination"].ToObject<Denomination>(serializer);
                        var nominalValue = (decimal)token["nominalValue"];
                        // Dictionary.Add throws ArgumentException when a denomination repeats in
                        // the array, so duplicate entries fail the read.
                        tokenValues.Add(denomination, nominalValue);
                    }
                }

                // Pairs are parsed even when referenceCurrency is missing, so a malformed pair
                // still throws before the null result is chosen.
                if (referenceCurrency != null)
                {
                    TokenExchange tokenExchange = new TokenExchange(referenceCurrency);

                    foreach (KeyValuePair<Denomination, decimal> item in tokenValues)
                    {
                        tokenExchange.AddTokenValue(item.Key, item.Value);
                    }

                    return tokenExchange;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public override void WriteJson(JsonWriter writer, TokenExchange objectToWrite, JsonSerializer serializer)
        {
            writer.WriteStartObject();

            writer.WritePropertyName("referenceCurrency");
            serializer.Serialize(writer, objectToWrite.ReferenceCurrency);

            writer.WritePropertyName("tokenValues");
            // The field is enumerated through the non-generic IDictionary, whose enumerator yields
            // Key and Value; the property names written here match those ReadJson reads.
            var enumerator = ((IDictionary)objectToWrite._tokenValues).GetEnumerator();
            writer.WriteStartArray();

            while (enumerator.MoveNext())
            {

                writer.WriteStartObject();

                writer.WritePropertyName("denomination");
                serializer.Serialize(writer, enumerator.Key);

                writer.WritePropertyName("nominalValue");
                serializer.Serialize(writer, enumerator.Value);

                writer.WriteEndObject();
                
            }

            writer.WriteEndArray();

            writer.WriteEndObject();
        }
        #endregion
    }
}
