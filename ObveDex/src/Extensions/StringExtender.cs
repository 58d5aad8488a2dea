/*
 * Builds initials from a space-separated name: it drops empty or blank pieces, then joins the
 * upper-cased first letter of each remaining word.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Extensions
{
    public static class StringExtender
    {
        public static string GetInitials(this string name)
        {
            var parts = name.Split(' ');

            string AllWords = "";
            List<string> cleanList = new List<string>();
            foreach (var part in parts)
            {
                if (!string.IsNullOrWhiteSpace(part))
                    cleanList.Add(part);
            }

            // The length test below counts the whole name, spaces included; a single word of at
            // most four characters comes back unchanged, so "abc" stays "abc" while "ada lovelace"
            // gives "AL"; an empty name leaves no parts and returns "".
            parts = cleanList.ToArray();
            
            if(name.Length <=4 && parts.Length == 1)
                return parts[0];
            
            foreach (var part in parts)
            {
                if (!string.IsNullOrWhiteSpace(part))
                    AllWords += char.ToUpper(part[0]);
            }

            return AllWords;
        }
    }
}
