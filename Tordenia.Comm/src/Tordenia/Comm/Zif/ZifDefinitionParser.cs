using System;
using System.Collections.Generic;
using System.IO;
using Zaldefen.Common.IO;
using Zaldefen.Common;


namespace Tordenia.Comm.Zif
{
  public class ZifDefinitionParser
  {

    public static void CreateJsonFile(string defFilePath, string jsonFilePath)
    {
      try
      {
        List<SocketDef> toWrite = ParseZif(defFilePath);
        JsonSaveSystem<SocketDef> json_writer = new JsonSaveSystem<SocketDef>();
        json_writer.Save(toWrite, jsonFilePath);
      }
      catch (Exception ex)
      {
        // Any failure from parsing or saving is rethrown with the original exception as its inner
        // exception.
        throw new Exception("ERROR: Reading while attempting to parse the ZIF file.", ex);
      }
    }

    public static List<SocketDef> ParseZif(string filePath)
    {
      List<SocketDef> toRet = new List<SocketDef>();

      using (StreamReader sr = new StreamReader(filePath))
      {
        // Each pass reads one whole record. A record that ends early surfaces as an exception
        // instead of a partial result.
        while (!sr.EndOfStream)
        {
          SocketDef socketDef = new SocketDef();
          //Default stuff
          socketDef.Def_Name = sr.ReadLine();
          socketDef.Socket_Form = sr.ReadLine();
          socketDef.Socket_Type = sr.ReadLine();

          for (char i = 'A'; i <= 'G'; i++)
          {
            // ReadLine returns null at end of file, which makes Split throw. A line with fewer
            // than three fields throws IndexOutOfRangeException, and field 0 is ignored.
            string[] toParse = sr.ReadLine().Split(',');
            switch (i)
            {
              case 'A':
                socketDef.A_Mask = toParse[1];
                socketDef.A_Bit_Set = toParse[2];
                break;
              case 'B':
                socketDef.B_Mask = toParse[1];
                socketDef.B_Bit_Set = toParse[2];
                break;
              case 'C':
                socketDef.C_Mask = toParse[1];
                socketDef.C_Bit_Set = toParse[2];
                break;
              case 'D':
                socketDef.D_Mask = toParse[1];
                socketDef.D_Bit_Set = toParse[2];
                break;
              case 'E':
                socketDef.E_Mask = toParse[1];
                socketDef.E_Bit_Set = toParse[2];
                break;
              case 'F':
                socketDef.F_Mask = toParse[1];
                socketDef.F_Bit_Set = toParse[2];
                break;
              case 'G':
                socketDef.G_Mask = toParse[1];
                socketDef.G_Bit_Set = toParse[2];
                break;
            }
          }

          // If the file ends right after the G line, I_Line stays null.
          if (!sr.EndOfStream)
          {
            socketDef.I_Line = sr.ReadLine();
            // The blank separator is consumed only when more text follows, so the next pass starts
            // on the next record's name line.
            if (!sr.EndOfStream)//in case we are doing a new model number we need to read blank space...
              sr.ReadLine();
          }
          toRet.Add(socketDef);
        }

      }
      return toRet;
    }


  }
}
