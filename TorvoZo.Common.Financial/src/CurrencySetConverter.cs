/*
 * Converts CurrencySet to and from JSON through Json.NET. ReadJson loads the whole value first,
 * then builds the set from either a plain array or an object wrapping the array in "$values".
 * WriteJson emits the elements as a plain array in enumeration order. Both directions hand each
 * element to the serializer, so settings and converters that apply to Currency are used for every
 * element.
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
    public class CurrencySetConverter : JsonConverter<CurrencySet>
    {

        #region Methods

        /// <summary>
        /// Mirrors DenominationSetConverter. It reads a plain array or an object with a "$values"
        /// array, and an empty one gives the shared CurrencySet.Empty.
        /// </summary>
        public override CurrencySet ReadJson(JsonReader reader, Type objectType, CurrencySet existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Loading the full token lets the shape be checked before any element is read, and
            // leaves the reader past this value.
            JToken set = JToken.Load(reader);

            if (set is JObject)
            {
                JObject obj = set as JObject;
                
                // An object with any property counts as non-empty, so {"$id":"1","$values":[]}
                // reaches the loop and gives a new empty set rather than Empty.
                if (obj.HasValues)
                {
                    List<Currency> currencies = new List<Currency>();
                    
                    // A non-empty object must carry "$values" as an array.
                    foreach (JToken token in (JArray)obj["$values"])
                    {
                        currencies.Add(token.ToObject<Currency>(serializer));
                    }

                    // The cast selects the ICollection constructor overload.
                    return new CurrencySet((ICollection)currencies);
                }
                else
                {
                    return CurrencySet.Empty;
                }
            }
            
            else if (set is JArray) 
            {
                JArray array = set as JArray;

                if (array.HasValues)
                {
                    // Same construction as the object branch, with the elements taken straight
                    // from the array.
                    return new CurrencySet((
                        ICollection)(
                        from x 
                        in array 
                        select x.ToObject<Currency>(serializer))
                            .ToList()
                            );
                }
                else
                {
                    return CurrencySet.Empty;
                }
            }

            // Any other token ends here, including JSON null.
            throw new JsonSerializationException("Unable to deserialize CurrencySet in CurrencySetConverter.");
        }

        public override void WriteJson(JsonWriter writer, CurrencySet objectToWrite, JsonSerializer serializer)
        {
            writer.WriteStartArray();

            foreach (object currency in (IEnumerable)objectToWrite)
            {
                serializer.Serialize(writer, currency);
            }

            // Output never carries a "$values" wrapper, so it reads back through the array branch
            // of ReadJson.
            writer.WriteEndArray();
        }
        #endregion

    }
}
