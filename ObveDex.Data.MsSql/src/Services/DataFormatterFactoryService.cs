/*
 * Maps a format name to a formatter type, ignoring case, and creates a fresh instance through
 * Activator on each request. Unknown names fail with a message that lists the registered keys.
 * Callers that do not choose a format get a new JSON formatter.
 */
using System.Collections.Generic;
using System;

namespace ObveDex.Data.MsSql.Services
{
    public static class DataFormatterFactoryService
    {
        static Dictionary<string, Type> FormatterTypes { get; set; } = new Dictionary<string, Type>
        {
            { "JSON", typeof(TordeniaJsonFormatter) },
            { "XML", typeof(TordeniaXmlFormatter) },
        };

        static string GetSupportedTypeString()
        {
            string toReturn = "";

            foreach (string formatName in FormatterTypes.Keys)
                toReturn += formatName + " ";

            return toReturn;
        }

        public static IDataFormatter GetFormatterType(string formatName)
        {
            // Upper-casing lets "json" and "Json" match the "JSON" key; a null name throws
            // NullReferenceException here.
            if (FormatterTypes.ContainsKey(formatName.ToUpper()))
                return Activator.CreateInstance(FormatterTypes[formatName.ToUpper()]) as IDataFormatter;
            
            // The message lists the keys separated by spaces, with a trailing space after the last
            // one.
            throw new Exception("ERROR: We only support " + GetSupportedTypeString());
        }

        public static IDataFormatter GetDefaultFormatter()
        {
            return new TordeniaJsonFormatter();
        }
    }
}
