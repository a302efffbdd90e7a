// Stand-in for the MiniJson parser (MiniJson.JsonDecode): hands the text on to Newtonsoft.Json and returns plain dictionaries, lists, numbers, strings and bools.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class MiniJson
{
    /// <summary>
    /// Parses JSON text: an object becomes Dictionary&lt;string, object&gt;, an array List&lt;object&gt;,
    /// an integer long (double when too large for long), a fraction double, then string, bool or null. Returns null for null or
    /// invalid input.
    /// </summary>
    public static object JsonDecode(string json)
    {
        if (json == null)
        {
            return null;
        }
        try
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
            {
                // Strings stay strings: no date guessing.
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Double;
                JToken token = JToken.ReadFrom(reader);
                // Anything but comments after the value makes the text invalid.
                while (reader.Read())
                {
                    if (reader.TokenType != JsonToken.Comment)
                    {
                        return null;
                    }
                }
                return ToPlain(token);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static object ToPlain(JToken token)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                foreach (JProperty property in ((JObject)token).Properties())
                {
                    dictionary[property.Name] = ToPlain(property.Value);
                }
                return dictionary;
            case JTokenType.Array:
                List<object> list = new List<object>();
                foreach (JToken item in (JArray)token)
                {
                    list.Add(ToPlain(item));
                }
                return list;
            case JTokenType.Null:
            case JTokenType.Undefined:
                return null;
            case JTokenType.Integer:
                // An integer too large for long comes as a BigInteger: hand it on as a double.
                object value = ((JValue)token).Value;
                return value is long ? value : (object)(double)(System.Numerics.BigInteger)value;
            default:
                // Float (double), String, Boolean.
                return ((JValue)token).Value;
        }
    }
}
