/*
 * Static JSON helpers built on System.Text.Json. PrintJson writes ToJson's output to a file and
 * lets file errors propagate. ToJson returns an empty string when serialization fails, so such a
 * failure still produces a file. ParseJsonFile returns null for a missing or unreadable file or
 * for invalid JSON.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

namespace Tordenia.Vsw.Configuration
{
  public class EzJsonService
  {
    public static void PrintJson(object toPrint, string filePath, bool humanReadable = true)
    {
      try
      {
        File.WriteAllText(filePath, EzJsonService.ToJson(toPrint, humanReadable));
      }
      catch
      {
        throw;
      }
    }
    public static string ToJson(object toConvert, bool humanReadable = true)
    {
      try
      {
        var opt = new JsonSerializerOptions
        {
          WriteIndented = humanReadable
        };
        return JsonSerializer.Serialize(toConvert, opt);
      }
      catch
      {
        return "";
      }
    }
    public static T? ParseJsonFile<T>(string filePath) where T : class
    {
      try
      {
        return JsonSerializer.Deserialize<T>(File.ReadAllText(filePath));
      }
      catch
      {
        return null;
      }
    }
  }
}
