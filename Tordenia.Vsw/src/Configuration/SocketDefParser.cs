/*
 * Turns a plain-text socket definition list into records, each holding header lines and per-phase
 * bit mask and bit set values. The path overload splits blocks on blank lines and returns loose
 * dictionaries. The stream overload splits blocks on '|', strips carriage returns and returns
 * typed ZifSocketConfiguration objects. In both overloads, phase lines start at a block's fourth
 * line, and the block's last line is never read as a phase.
 */
using Tordenia.Vsw.Properties;
using System.Text.RegularExpressions;

namespace Tordenia.Vsw.Configuration
{
  public class SocketDefParser
  {
    public static List<Dictionary<string, object>> ParseFile(string filePath)
    {
      var vswLines = new List<Dictionary<string, object>>();
      using (var reader = new StreamReader(filePath))
      {
        var data = reader.ReadToEnd();
        var lines = data.Split(new string[] { "\n\n" }, StringSplitOptions.None);
        foreach (var line in lines)
        {
          if (string.IsNullOrWhiteSpace(line)) { continue; }
          var words = line.Trim().Split('\n');
          var formType = words[0];
          // The third line of each block (index 2) is not read here; phases run from index 3 to
          // the second-to-last line.
          var serviceType = words[1];

          var pattern = @"[,,]";
          var regex = new Regex(pattern);
          var phaseDefList = new List<Dictionary<string, object>>();
          for (int i = 3; i < words.Length - 1; i++)
          {
            var phase_info = regex.Split(words[i]);
            // Phase_Index counts from 0 at the fourth line. The first three characters of the mask
            // and set fields are dropped before hex parsing.
            phaseDefList.Add(new Dictionary<string, object>
            {
              {"Phase_Index", i - 3 },
              {"Phase_Name", phase_info[0]},
              {"Bit_Mask", Convert.ToInt32(phase_info[1].Substring(3), 16) },
              { "Bit_Set", Convert.ToInt32(phase_info[2].Substring(3), 16) }
            });
          }

          var item = new Dictionary<string, object>()
          {
            { "MeterForm", formType},
            { "ServiceType", serviceType},
            { "PhaseDefinition", phaseDefList }

          };

          vswLines.Add(item);
        }
      }
      return vswLines;
    }


    /// <summary>
    /// Parses from a csv file were the coma is replace with a '|'
    /// </summary>
    /// <param name="stream"></param>
    /// <returns></returns>
    public static List<ZifSocketConfiguration> ParseFile(Stream stream)
    {
      var vswLines = new List<ZifSocketConfiguration>();
      using (var reader = new StreamReader(stream))
      {
        var data = reader.ReadToEnd();
        var lines = data.Split(new char[] { '|' }, StringSplitOptions.None);
        foreach (var line in lines)
        {
          if (string.IsNullOrWhiteSpace(line)) { continue; }
          var words = line.Trim().Split('\n');
          // Three header lines come first: meter form, service definition and service type, each
          // stripped of \r.
          var formType = words[0].Replace("\r", "");
          var ServiceDefinition = words[1].Replace("\r", "");
          var serviceType = words[2].Replace("\r", "");

          // Also splitting on \r keeps a trailing carriage return out of the bit set field.
          var pattern = @"[,,\r]";
          var regex = new Regex(pattern);
          var phaseDefList = new List<ZifSocketRelayConfiguration>();
          for (int i = 3; i < words.Length - 1; i++)
          {
            var phase_info = regex.Split(words[i]);
            var maskStr = phase_info[1].Substring(3);
            var setStr = phase_info[2].Substring(3);

            // Convert.ToByte throws OverflowException for values above FF and FormatException for
            // text that is not hex.
            var bitMask = Convert.ToByte(maskStr, 16);
            var bitSet = Convert.ToByte(setStr, 16);

            phaseDefList.Add(new ZifSocketRelayConfiguration
            {
              PhaseIndex = i - 3,
              PhaseName = phase_info[0],
              BitMask = bitMask,
              BitSet = bitSet,
            });
          }

          var item = new ZifSocketConfiguration()
          {
            MeterForm = formType,
            ServiceDefintion = ServiceDefinition,
            ServiceType = serviceType,
            RelayDefs = phaseDefList,

          };

          vswLines.Add(item);
        }
      }
      return vswLines;
    }
  }
}
