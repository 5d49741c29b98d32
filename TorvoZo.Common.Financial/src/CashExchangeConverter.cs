/*
 * Converts CashExchange to and from a JSON object holding a moneyExchange and a tokenExchange
 * property, each handed to the serializer for its own type. WriteJson always writes both
 * properties, while ReadJson requires a moneyExchange, treats the tokenExchange as optional, and
 * picks the matching CashExchange constructor.
 */
#region Using Directives

using System;
using System.Security.Permissions;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

#endregion

namespace TorvoZo.Common.Financial
{
    public class CashExchangeConverter : JsonConverter<CashExchange>
    {

        #region Methods

        public override CashExchange ReadJson(JsonReader reader, Type objectType, CashExchange existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            JObject obj = JObject.Load(reader);

            // An empty object yields null, not an empty CashExchange, so callers must accept a
            // null result.
            if (obj.HasValues)
            {
                MoneyExchange moneyExchange = null;
                TokenExchange tokenExchange = null;

                JToken moneyExchangeToken;

                if (obj.TryGetValue("moneyExchange", out moneyExchangeToken))
                {
                    moneyExchange = moneyExchangeToken.ToObject<MoneyExchange>(serializer);
                }

                JToken tokenExchangeToken;

                if (obj.TryGetValue("tokenExchange", out tokenExchangeToken))
                {
                    tokenExchange = tokenExchangeToken.ToObject<TokenExchange>(serializer);
                }
            
                // A missing moneyExchange makes the whole result null even when a tokenExchange
                // was read; with moneyExchange present, the two-argument constructor is used only
                // when tokenExchange is also present.
                if (moneyExchange != null) 
                {
                    if (tokenExchange != null) 
                    {
                        return new CashExchange(moneyExchange, tokenExchange);
                    }
                    else
                    {
                        return new CashExchange(moneyExchange);
                    }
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

        public override void WriteJson(JsonWriter writer, CashExchange objectToWrite, JsonSerializer serializer)
        {
            writer.WriteStartObject();

            writer.WritePropertyName("moneyExchange");
            serializer.Serialize(writer, objectToWrite.MoneyExchange);

            writer.WritePropertyName("tokenExchange");
            serializer.Serialize(writer, objectToWrite.TokenExchange);

            writer.WriteEndObject();
        }
        #endregion
    }
}
