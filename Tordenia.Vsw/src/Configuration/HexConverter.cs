/*
 * System.Text.Json converter for byte properties. It reads a JSON number, or a hex string with or
 * without a 0x prefix, and writes a 0x-prefixed two-digit uppercase hex string.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Tordenia.Vsw.Configuration
{
  public class HexConverter : JsonConverter<byte>
  {
    public override byte Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
      if (reader.TokenType == JsonTokenType.Number)
      {
        return (byte)reader.GetInt32();
      }
      else if (reader.TokenType == JsonTokenType.String)
      {
        if (!reader.GetString().Contains("0x"))
        {
          return (byte)Convert.ToInt32(reader.GetString(), 16);
        }
        else
        {
          // Both "0F" and "0x0F" read as 15; any other token type throws JsonException.
          return (byte)Convert.ToInt32(reader.GetString().Replace("0x", ""), 16);
        }
      }
      else
      {
        throw new JsonException();
      }
    }

    public override void Write(Utf8JsonWriter writer, byte value, JsonSerializerOptions options)
    {
      // Example: 12 is written as "0x0C".
      writer.WriteStringValue($"0x{value:X2}");
    }
  }
}
