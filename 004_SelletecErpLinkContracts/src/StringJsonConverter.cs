/*
 * Scalar tokens are formatted with the invariant culture, so 12.5 reads as "12.5" and true as
 * "True", whatever the machine's culture. A JSON null stays null, and objects or arrays throw.
 */
using System;
using Newtonsoft.Json;

namespace Selletec.ErpLink.Contracts
{
    /// <summary>
    /// Reads a JSON string, number or boolean into a string, and writes the string back as a JSON
    /// string.
    /// </summary>
    public class StringJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Only string targets pass, so the serializer uses this converter for string values
            // and nothing else.
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Null:
                    return null;
                case JsonToken.String:
                case JsonToken.Integer:
                case JsonToken.Float:
                case JsonToken.Boolean:
                    return Convert.ToString(reader.Value, System.Globalization.CultureInfo.InvariantCulture);
                default:
                    // Arrays, objects and any other token cannot become one string, so reading
                    // stops with an error.
                    throw new JsonSerializationException(string.Format("Unexpected token {0} for a string value.", reader.TokenType));
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue((string)value);
        }
    }
}
