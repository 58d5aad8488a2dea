/*
 * Hex color strings in a fixed order, with named indexes into the list.
 */
using System.Collections.Generic;

namespace ObveDex.Properties
{
   public static class ColorCodes
   {
      public const int IDX_RED    = 0;
      public const int IDX_YELLOW = 1;
      public const int IDX_BLUE   = 2;
      /// <summary>
      /// IDX_BACK selects the fifth entry; index 3 has no named constant.
      /// </summary>
      public const int IDX_BACK   = 4;

      public static IReadOnlyList<string> Codes { get; } = new[]
      {
         "#FF0000",
         "#FFD700",
         "#0000FF",
         "#008000",
         "#000000",
         "#FF4E1C",
         "#964B00",
         "#808080",
      };
   }
}
