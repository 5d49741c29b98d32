/*
 * Converts DenominationSet to and from JSON. WriteJson always writes a plain array of
 * denominations in the set's sorted enumeration order. ReadJson also accepts an object that wraps
 * the array in a $values property, the shape Json.NET uses when it preserves references or type
 * information for collections.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorvoZo.Common.Financial;

#endregion

namespace TorvoZo.Common.Financial
{
    public class DenominationSetConverter : JsonConverter<DenominationSet>
    {

        #region Methods

        public override DenominationSet ReadJson(JsonReader reader, System.Type objectType, DenominationSet existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            JToken set = JToken.Load(reader);

            if (set is JObject)
            {
                JObject obj = set as JObject;

                // An object or array with no content returns the shared DenominationSet.Empty
                // instance rather than a new set.
                if (obj.HasValues)
                {
                    List<Denomination> denominations = new List<Denomination>();

                    foreach (JToken token in (JArray)obj["$values"])
                    {
                        denominations.Add(token.ToObject<Denomination>(serializer));
                    }

                    // The set constructor stores each item as a key, so a denomination listed
                    // twice ends up only once in the result.
                    return new DenominationSet((ICollection)denominations);
                }
                else
                {
                    return DenominationSet.Empty;
                }
            }

            else if (set is JArray)
            {
                JArray array = set as JArray;

                if (array.HasValues)
                {
                    return new DenominationSet((ICollection)(
                        from x
                        in array
                        select x.ToObject<Denomination>(serializer))
                                  .ToList()
                                  );
                }
                else
                {
                    return DenominationSet.Empty;
                }
            }

            // Any other token, such as a JSON null or a number, is rejected here.
            throw new JsonSerializationException("Unable to deserialize DenominationSet in DenominationSetConverter.");
        }

        public override void WriteJson(JsonWriter writer, DenominationSet objectToWrite, JsonSerializer serializer)
        {
            writer.WriteStartArray();

            // Each item is serialized on its own as an object, so the serializer's Denomination
            // handling decides the element shape that ReadJson later reads back with
            // ToObject<Denomination>.
            foreach (object denomination in (IEnumerable)objectToWrite)
            {
                serializer.Serialize(writer, denomination);
            }

            writer.WriteEndArray();
        }
        #endregion
    }
}
