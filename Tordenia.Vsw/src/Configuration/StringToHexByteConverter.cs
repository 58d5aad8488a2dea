/*
 * Converts a hex string two characters at a time into bytes, so "C401" becomes C4 01; an odd
 * length throws on the final pair.
 */
using System;
using System.Collections.Generic;

namespace Tordenia.Vsw.Configuration
{
  public static class StringToHexByteConverter
  {
    public static IEnumerable<byte> ConvertStringToBytes(string hexString, int bitCount = 8)
    {
      int len = hexString.Length;
      byte[] bytes = new byte[len / 2];
      for (int i = 0; i < len; i += 2)
      {
        bytes[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);
      }
      return bytes;
    }
  }
}
