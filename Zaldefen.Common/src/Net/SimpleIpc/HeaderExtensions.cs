/*
 * Stores typed values as text in a string-to-string header dictionary and parses them back.
 * Writers format numbers through ValuetoString with a fixed en-US culture. Readers pass a matching
 * culture-fixed parser as a Func<string, T> into a small set of generic helpers, which the many
 * per-type getters wrap. A list is flattened into a length entry named key + ".COUNT" plus one
 * entry per element named key[0], key[1] and so on. Every collection reader reads that length
 * first, so it must exist for a list to be readable. Getters come as throwing, nullable and
 * defaulting variants, for both IDictionary and IReadOnlyDictionary receivers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
namespace Zaldefen.Common.Net.SimpleIpc
{
    /// <summary>
    /// Keeps no state besides the shared culture field. Every write goes through the dictionary's
    /// own Add, which for Dictionary&lt;string, string&gt; throws ArgumentException when the key
    /// already exists, so each header name can be written only once per dictionary.
    /// </summary>
    public static class HeaderExtensions
    {

        /// <summary>
        /// Stores one element under the bracketed key, so key "names" with index 2 goes to
        /// "names[2]". It leaves names.COUNT alone, so elements written only this way are invisible
        /// to GetList and the other collection readers until the length entry is also written.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, int index, string value) => headers.Add(GetIndexedKey(key, index), value);

        /// <summary>
        /// Flattens a string sequence: the length entry first, then each item under key[i], with i
        /// counting from 0 in enumeration order. For ["a", "b"] under "tags" it writes tags.COUNT =
        /// "2", tags[0] = "a" and tags[1] = "b". An empty sequence writes only tags.COUNT = "0",
        /// which GetList reads back as an empty list.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<string> values)
        {
            // Count() walks the sequence once and the foreach walks it again. The sequence has to
            // yield the same items both times for the stored length to match the indexed entries.
            var count = values.Count();
            // count is an int, so this lands on the int Add overload and is stored as text such as
            // "2". A second list under the same key stops here, before any element is written.
            SetListCount(headers, key, count);
            var i = 0;
            // If some key[i] already exists, Add throws partway through, leaving the length entry
            // and the elements before i in the dictionary.
            foreach (var val in values)
            {
                // Goes through the indexed string overload, so each item is stored verbatim with
                // no formatting.
                Add(headers, key, i, val);
                i++;
            }
        }
        /// <summary>
        /// This method will throw an exception if the key is not in the dictionary
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetValue(this IDictionary<string, string> headers, string key) => headers[key];
        /// <summary>
        /// This methos will return null if the key is not in the dictionary
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetOptionalValue(this IDictionary<string, string> headers, string key)
        {
            // TryGetValue avoids the indexer's KeyNotFoundException. A key that is present with an
            // empty string returns "", unlike the generic GetOptionalValue<T>, which treats empty
            // text as absent.
            if (headers.TryGetValue(key, out var result))
                return result;
            // A key stored with a null value also comes back as null, so the caller sees the two
            // cases the same way.
            return null;
        }
        /// <summary>
        /// This method allows to set a default value if the key does not exists in the dictionary, avoids unnecessary exceptions and constantly checking if the key is there
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetValue(this IDictionary<string, string> headers, string key, string defaultValue)
        {
            // Only a missing key yields defaultValue, because no empty check is made here. With
            // default "x", an absent key gives "x", but a key holding "" gives "".
            if (headers.TryGetValue(key, out var result))
                return result;
            return defaultValue;
        }
        #region Parser Methods
        /// <summary>
        /// One culture is shared by the writer and every numeric parser, so the text does not
        /// depend on the current thread culture on either side. With en-US the decimal separator is
        /// ".", so 1.5 is always written and read as "1.5", never "1,5".
        /// </summary>
        private static readonly IFormatProvider FormatProvider = CultureInfo.GetCultureInfoByIetfLanguageTag("en-US");
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.boolean.parse?view=netframework-4.8#System_Boolean_Parse_System_String_
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool BooleanParse(string val) => bool.Parse(val);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.sbyte.parse?view=netframework-4.8#System_SByte_Parse_System_String_
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static sbyte SByteParse(string val) => sbyte.Parse(val, FormatProvider);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.byte.parse?view=netframework-4.8#System_Byte_Parse_System_String_
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static byte ByteParse(string val) => byte.Parse(val, FormatProvider);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.int16.parse?view=netframework-4.8#System_Int16_Parse_System_String_
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static short Int16Parse(string val) => short.Parse(val, FormatProvider);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.uint16.parse?view=netframework-4.8#System_UInt16_Parse_System_String_0
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static ushort UInt16Parse(string val) => ushort.Parse(val, FormatProvider);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.int32.parse?view=netframework-4.8#System_Int32_Parse_System_String_
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static int Int32Parse(string val) => int.Parse(val, FormatProvider);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.uint32.parse?view=netframework-4.8#System_UInt32_Parse_System_String_
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static uint UInt32Parse(string val) => uint.Parse(val, FormatProvider);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.int64.parse?view=netframework-4.8#System_Int64_Parse_System_String_
        /// </summary>
        /// 
        /// <param name="val"></param>
        /// <returns></returns>
        private static long Int64Parse(string val) => long.Parse(val, FormatProvider);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.uint64.parse?view=netframework-4.8#System_UInt64_Parse_System_String_
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static ulong UInt64Parse(string val) => ulong.Parse(val, FormatProvider);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.single.parse?view=netframework-4.8#System_Single_Parse_System_String_
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static float SingleParse(string val) => float.Parse(val, FormatProvider);
        /// <summary>
        /// https://docs.microsoft.com/en-us/dotnet/api/system.double.parse?view=netframework-4.8#System_Double_Parse_System_String_
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static double DoubleParse(string val) => double.Parse(val, FormatProvider);
        /// <summary>
        /// Produces the stored text. Strings pass through, IFormattable values such as the numeric
        /// types use the general "G" format with the en-US culture, and anything else uses its own
        /// ToString. So 1234 becomes "1234" with no group separator, -0.5 becomes "-0.5", and a
        /// bool becomes "True" or "False", which bool.Parse accepts.
        /// </summary>
        private static string ValuetoString(object value)
        {
            if (value is string str)
                return str;

            // For float and double, "G" switches between fixed and scientific notation by
            // magnitude: 1e20 gives "1E+20" and 1e-7 gives "1E-07". SingleParse and DoubleParse
            // accept the exponent form, so such values still read back.
            if (value is IFormattable formattable)
                return formattable.ToString("G", FormatProvider);
            // Reached for values that are not IFormattable. Every caller in this class passes a
            // boxed bool or number, so value is never null here.
            return value.ToString();
        }
        #endregion
        #region List Generic Methods
        /// <summary>
        /// Writes the list length under key + ".COUNT" through the int Add overload, so key "ids"
        /// with three items stores "ids.COUNT" = "3". No scalar header may share that name, since
        /// both would need the same dictionary entry.
        /// </summary>
        private static void SetListCount(this IDictionary<string, string> headers, string key, int count) => headers.Add(key + ".COUNT", count);
        /// <summary>
        /// Reads the length back with GetInt32. A missing length entry throws KeyNotFoundException
        /// from the indexer, and text that is not a whole number in Int32 range throws
        /// FormatException or OverflowException. Code outside the class can read the same entry
        /// with GetInt32(key + ".COUNT").
        /// </summary>
        private static int GetListCount(this IDictionary<string, string> headers, string key) => headers.GetInt32(key + ".COUNT");
        /// <summary>
        /// Read-only counterpart. The receiver type sends it to the IReadOnlyDictionary GetInt32,
        /// so the same parsing and error rules apply.
        /// </summary>
        private static int GetListCount(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetInt32(key + ".COUNT");
        /// <summary>
        /// Builds the element name by appending the index in square brackets, so "ids" and 0 give
        /// "ids[0]". Every writer and reader of list elements goes through here, so both sides
        /// agree on the naming as long as this stays the single place that forms it.
        /// </summary>
        private static string GetIndexedKey(string key, int index) => $"{key}[{index}]";
        #region IDictionary
        #region Adders
        /// <summary>
        /// Scalars live under the bare key with no length entry. ValuetoString turns true into
        /// "True", which GetBoolean reads back.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, bool value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// Keeps the sign: -128 is stored as "-128", which SByteParse accepts.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, sbyte value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// Stored as decimal text, so 255 becomes "255" rather than a raw byte.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, byte value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// The value -32768 is stored as "-32768", the lowest value Int16Parse accepts.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, short value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// The value 65535 is stored as "65535". The same text read with GetInt16 throws
        /// OverflowException.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, ushort value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// headers.Add("port", 8080) stores "8080", and GetInt32("port") returns 8080. The call
        /// picks this overload because the dictionary's instance Add only takes a string value.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, int value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// The value 4000000000 is stored as "4000000000". That is above Int32 range, so GetInt32
        /// on it throws OverflowException while GetUInt32 reads it.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, uint value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// long.MinValue is stored as "-9223372036854775808", which Int64Parse reads back exactly.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, long value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// ulong.MaxValue is stored as "18446744073709551615", twenty digits. Among the integer
        /// getters, only GetUInt64 can read that back.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, ulong value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// A boxed float is formatted as a float, not widened to double, so 0.1f becomes "0.1"
        /// rather than a longer double expansion of the same value.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, float value) => headers.Add(key, ValuetoString(value));
        /// <summary>
        /// The value 2.5 is stored as "2.5", and 1e300 as "1E+300".
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, double value) => headers.Add(key, ValuetoString(value));
        // List components.
        public static void Add(this IDictionary<string, string> headers, string key, int index, bool value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// Uses the same layout as the string list writer, with each flag formatted by
        /// ValuetoString. [true, false] under "f" gives f.COUNT = "2", f[0] = "True" and f[1] =
        /// "False".
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<bool> values)
        {
            // Enumerates the sequence here and again in the foreach, as every list writer in this
            // class does.
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                // val is a bool, so overload resolution picks the indexed bool Add above rather
                // than the string one.
                Add(headers, key, i, val);
                i++;
            }
        }
        /// <summary>
        /// Writes one sbyte element without touching the length entry.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, int index, sbyte value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// [-1, 127] under "d" gives d.COUNT = "2", d[0] = "-1" and d[1] = "127".
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<sbyte> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        public static void Add(this IDictionary<string, string> headers, string key, int index, byte value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// A byte sequence is stored as one decimal entry per byte, so a large array produces one
        /// header per byte. { 0, 255 } under "b" gives b.COUNT = "2", b[0] = "0" and b[1] = "255".
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<byte> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        public static void Add(this IDictionary<string, string> headers, string key, int index, short value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// Short lists follow the same count-then-elements order. A duplicate key on the length
        /// entry throws before any element is stored.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<short> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        public static void Add(this IDictionary<string, string> headers, string key, int index, ushort value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// An empty ushort sequence still writes the length entry "0", so the list reads back as
        /// empty rather than as missing.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<ushort> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        public static void Add(this IDictionary<string, string> headers, string key, int index, int value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// [7, 42] under "ids" gives ids.COUNT = "2", ids[0] = "7" and ids[1] = "42".
        /// GetInt32List("ids") returns them in that order.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<int> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        public static void Add(this IDictionary<string, string> headers, string key, int index, uint value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// Values above Int32.MaxValue, such as 3000000000, are stored as plain digits and read
        /// back only through the UInt32 or wider getters.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<uint> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        public static void Add(this IDictionary<string, string> headers, string key, int index, long value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// Long elements are written with the "G" format, which for integers is just the digits,
        /// with a leading "-" when negative.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<long> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        public static void Add(this IDictionary<string, string> headers, string key, int index, ulong value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// Each ulong element keeps all its digits, while the length entry itself is an int.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<ulong> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        public static void Add(this IDictionary<string, string> headers, string key, int index, float value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// Float elements go through ValuetoString one by one, so each carries its own "G" text;
        /// 1.5f becomes "1.5".
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<float> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        public static void Add(this IDictionary<string, string> headers, string key, int index, double value) => headers.Add(GetIndexedKey(key, index), ValuetoString(value));
        /// <summary>
        /// Like the other list writers, it numbers elements from 0 in enumeration order. The order
        /// in which the source yields values is the order GetDoubleList returns them.
        /// </summary>
        public static void Add(this IDictionary<string, string> headers, string key, IEnumerable<double> values)
        {
            var count = values.Count();
            SetListCount(headers, key, count);
            var i = 0;
            foreach (var val in values)
            {
                Add(headers, key, i, val);
                i++;
            }
        }
        #endregion
        /// <summary>
        /// Uses the indexer, then hands the text to parser. A missing key throws from the indexer,
        /// and bad text throws from parser. There is no empty check, so "" reaches parser; for the
        /// numeric and bool parsers that is a FormatException.
        /// </summary>
        public static T GetValue<T>(this IDictionary<string, string> headers, string key, Func<string, T> parser) => parser(headers[key]);
        /// <summary>
        /// Returns null when the key is missing or its value is null or empty. Any other text is
        /// parsed, and a parse failure still throws rather than becoming null.
        /// </summary>
        public static T? GetOptionalValue<T>(this IDictionary<string, string> headers, string key, Func<string, T> parser) where T : struct
        {
            // The empty check comes before parser, so an empty header reads as absent. "" gives
            // null, while "abc" for an Int32 throws FormatException.
            if (headers.TryGetValue(key, out var result) && !string.IsNullOrEmpty(result))
                return parser(result);
            // default here is the null T?, not default(T), so an absent value reads as null rather
            // than 0.
            return default;
        }
        /// <summary>
        /// Falls back to defaultValue for a missing, null or empty entry, but not for malformed
        /// text. With default 5, "" gives 5, while "x" under an Int32 key throws FormatException.
        /// </summary>
        public static T GetValue<T>(this IDictionary<string, string> headers, string key, T defaultValue, Func<string, T> parser)
        {
            if (headers.TryGetValue(key, out var result) && !string.IsNullOrEmpty(result))
                return parser(result);
            return defaultValue;
        }
        /// <summary>
        /// Reads element index by building key[index]. Reading past the stored length throws
        /// KeyNotFoundException, because that entry does not exist.
        /// </summary>
        public static T GetListValue<T>(this IDictionary<string, string> headers, string key, int index, Func<string, T> parser) => GetValue(headers, GetIndexedKey(key, index), parser);
        /// <summary>
        /// A missing or empty element gives null, so a list with gaps can be read element by
        /// element.
        /// </summary>
        public static T? GetOptionalListValue<T>(this IDictionary<string, string> headers, string key, int index, Func<string, T> parser) where T : struct => GetOptionalValue(headers, GetIndexedKey(key, index), parser);
        /// <summary>
        /// A missing or empty element gives defaultValue, while malformed text still throws.
        /// </summary>
        public static T GetListValue<T>(this IDictionary<string, string> headers, string key, int index, T defaultValue, Func<string, T> parser) => GetValue(headers, GetIndexedKey(key, index), defaultValue, parser);
        /// <summary>
        /// Reads the length, creates an empty C and adds key[0] through key[count - 1] in index
        /// order. With ids.COUNT = "2", ids[0] = "7", ids[1] = "42" and Int32 parsing, the result
        /// holds 7 then 42. Any element missing within that range throws, because each one is read
        /// through the indexer.
        /// </summary>
        public static C GetCollection<T, C>(this IDictionary<string, string> headers, string key, Func<string, T> parser) where C : ICollection<T>, new()
        {
            // The length is read first, so a missing length entry throws even when key[0] and
            // later entries are present.
            var count = headers.GetListCount(key);
            // The new() constraint lets C be List, HashSet or any collection with a public
            // parameterless constructor. The same holds for the other collection readers.
            var collection = new C();
            // A length of 0, or a negative one such as "-1", runs no iterations and returns an
            // empty collection.
            for (var i = 0; i < count; i++)
            {
                // A HashSet drops a repeated value in Add, so the result can be smaller than
                // count: elements 1, 1, 2 give {1, 2}.
                collection.Add(headers.GetListValue(key, i, parser));
            }
            return collection;
        }
        /// <summary>
        /// Walks the list like GetCollection, but each element comes from GetOptionalListValue. A
        /// missing or empty element becomes a null entry instead of an exception, while the length
        /// entry itself is still required.
        /// </summary>
        public static C GetOptionalCollection<T, C>(this IDictionary<string, string> headers, string key, Func<string, T> parser) where T : struct where C : ICollection<T?>, new()
        {
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                // In a HashSet<T?>, all absent elements collapse into a single null entry.
                collection.Add(headers.GetOptionalListValue(key, i, parser));
            }
            return collection;
        }
        /// <summary>
        /// Each missing or empty element is replaced by defaultValue, so a List result always has
        /// exactly count entries. Malformed elements still throw.
        /// </summary>
        public static C GetCollection<T, C>(this IDictionary<string, string> headers, string key, T defaultValue, Func<string, T> parser) where C : ICollection<T>, new()
        {
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                collection.Add(headers.GetListValue(key, i, defaultValue, parser));
            }
            return collection;
        }
        /// <summary>
        /// List&lt;T&gt; keeps index order and duplicates, so it mirrors what the list writer
        /// stored.
        /// </summary>
        public static List<T> GetList<T>(this IDictionary<string, string> headers, string key, Func<string, T> parser) => headers.GetCollection<T, List<T>>(key, parser);
        /// <summary>
        /// Nullable elements mark gaps: with x.COUNT = "2" and only x[1] stored, the result is
        /// [null, value].
        /// </summary>
        public static List<T?> GetOptionalList<T>(this IDictionary<string, string> headers, string key, Func<string, T> parser) where T : struct => headers.GetOptionalCollection<T, List<T?>>(key, parser);
        /// <summary>
        /// With default 0, x.COUNT = "2" and only x[0] = "3" stored, an Int32 read gives [3, 0].
        /// </summary>
        public static List<T> GetList<T>(this IDictionary<string, string> headers, string key, T defaultValue, Func<string, T> parser) => headers.GetCollection<T, List<T>>(key, defaultValue, parser);
        /// <summary>
        /// HashSet&lt;T&gt; drops order and duplicates, using the default equality of T.
        /// </summary>
        public static HashSet<T> GetSet<T>(this IDictionary<string, string> headers, string key, Func<string, T> parser) => headers.GetCollection<T, HashSet<T>>(key, parser);
        public static HashSet<T?> GetOptionalSet<T>(this IDictionary<string, string> headers, string key, Func<string, T> parser) where T : struct => headers.GetOptionalCollection<T, HashSet<T?>>(key, parser);
        /// <summary>
        /// A default that equals a stored value merges into it: a stored 3 plus a gap filled with
        /// default 3 gives {3}.
        /// </summary>
        public static HashSet<T> GetSet<T>(this IDictionary<string, string> headers, string key, T defaultValue, Func<string, T> parser) => headers.GetCollection<T, HashSet<T>>(key, defaultValue, parser);
        #endregion
        #region IReadOnlyDictionary
        /// <summary>
        /// Read-only twin of the IDictionary GetValue&lt;T&gt;. It is needed because
        /// IReadOnlyDictionary&lt;TKey, TValue&gt; does not derive from IDictionary&lt;TKey,
        /// TValue&gt;, so the other overloads cannot take such a receiver.
        /// </summary>
        public static T GetValue<T>(this IReadOnlyDictionary<string, string> headers, string key, Func<string, T> parser) => parser(headers[key]);
        /// <summary>
        /// Empty text counts as absent here as well, so both receiver kinds agree.
        /// </summary>
        public static T? GetOptionalValue<T>(this IReadOnlyDictionary<string, string> headers, string key, Func<string, T> parser) where T : struct
        {
            if (headers.TryGetValue(key, out var result) && !string.IsNullOrEmpty(result))
                return parser(result);
            return default;
        }
        /// <summary>
        /// Uses the same fallback rule as the IDictionary version: the default for missing, null or
        /// empty text, and an exception for malformed text.
        /// </summary>
        public static T GetValue<T>(this IReadOnlyDictionary<string, string> headers, string key, T defaultValue, Func<string, T> parser)
        {
            if (headers.TryGetValue(key, out var result) && !string.IsNullOrEmpty(result))
                return parser(result);
            return defaultValue;
        }
        /// <summary>
        /// key[index] must exist, otherwise the read-only indexer throws KeyNotFoundException.
        /// </summary>
        public static T GetListValue<T>(this IReadOnlyDictionary<string, string> headers, string key, int index, Func<string, T> parser) => GetValue(headers, GetIndexedKey(key, index), parser);
        public static T? GetOptionalListValue<T>(this IReadOnlyDictionary<string, string> headers, string key, int index, Func<string, T> parser) where T : struct => GetOptionalValue(headers, GetIndexedKey(key, index), parser);
        public static T GetListValue<T>(this IReadOnlyDictionary<string, string> headers, string key, int index, T defaultValue, Func<string, T> parser) => GetValue(headers, GetIndexedKey(key, index), defaultValue, parser);
        /// <summary>
        /// Mirrors the IDictionary GetCollection. The length comes from the read-only GetListCount,
        /// then elements 0 to count - 1 are parsed and added in order.
        /// </summary>
        public static C GetCollection<T, C>(this IReadOnlyDictionary<string, string> headers, string key, Func<string, T> parser) where C : ICollection<T>, new()
        {
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                collection.Add(headers.GetListValue(key, i, parser));
            }
            return collection;
        }
        /// <summary>
        /// Gaps become null entries, and only the length entry is mandatory.
        /// </summary>
        public static C GetOptionalCollection<T, C>(this IReadOnlyDictionary<string, string> headers, string key, Func<string, T> parser) where T : struct where C : ICollection<T?>, new()
        {
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                collection.Add(headers.GetOptionalListValue(key, i, parser));
            }
            return collection;
        }
        /// <summary>
        /// Gaps become defaultValue, so a list result has exactly the stored count of entries.
        /// </summary>
        public static C GetCollection<T, C>(this IReadOnlyDictionary<string, string> headers, string key, T defaultValue, Func<string, T> parser) where C : ICollection<T>, new()
        {
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                collection.Add(headers.GetListValue(key, i, defaultValue, parser));
            }
            return collection;
        }
        /// <summary>
        /// Returns a List&lt;T&gt; in index order.
        /// </summary>
        public static List<T> GetList<T>(this IReadOnlyDictionary<string, string> headers, string key, Func<string, T> parser) => headers.GetCollection<T, List<T>>(key, parser);
        public static List<T?> GetOptionalList<T>(this IReadOnlyDictionary<string, string> headers, string key, Func<string, T> parser) where T : struct => headers.GetOptionalCollection<T, List<T?>>(key, parser);
        public static List<T> GetList<T>(this IReadOnlyDictionary<string, string> headers, string key, T defaultValue, Func<string, T> parser) => headers.GetCollection<T, List<T>>(key, defaultValue, parser);
        /// <summary>
        /// Returns a HashSet&lt;T&gt;, so duplicates among the stored elements collapse.
        /// </summary>
        public static HashSet<T> GetSet<T>(this IReadOnlyDictionary<string, string> headers, string key, Func<string, T> parser) => headers.GetCollection<T, HashSet<T>>(key, parser);
        public static HashSet<T?> GetOptionalSet<T>(this IReadOnlyDictionary<string, string> headers, string key, Func<string, T> parser) where T : struct => headers.GetOptionalCollection<T, HashSet<T?>>(key, parser);
        public static HashSet<T> GetSet<T>(this IReadOnlyDictionary<string, string> headers, string key, T defaultValue, Func<string, T> parser) => headers.GetCollection<T, HashSet<T>>(key, defaultValue, parser);
        #endregion
        #endregion
        #region IDictionary
        #region Getters Boolean
        /// <summary>
        /// bool.Parse accepts "True" or "False" in any letter case, with surrounding white space.
        /// It throws FormatException for anything else, including "1" or "yes".
        /// </summary>
        public static bool GetBoolean(this IDictionary<string, string> headers, string key) => headers.GetValue(key, BooleanParse);

        /// <summary>
        /// Absent or empty gives null, while "false" gives false, which is distinct from null.
        /// </summary>
        public static bool? GetOptionalBoolean(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, BooleanParse);

        /// <summary>
        /// With default true, an absent key gives true but "False" gives false; "no" still throws.
        /// </summary>
        public static bool GetBoolean(this IDictionary<string, string> headers, string key, bool defaultValue) => headers.GetValue(key, defaultValue, BooleanParse);

        // List components.
        public static bool GetListBoolean(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, BooleanParse);
        /// <summary>
        /// With flags.COUNT = "3" and only flags[0] and flags[2] stored, index 1 gives null.
        /// </summary>
        public static bool? GetOptionalListBoolean(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, BooleanParse);
        /// <summary>
        /// An index past the stored elements yields defaultValue rather than throwing.
        /// </summary>
        public static bool GetListBoolean(this IDictionary<string, string> headers, string key, int index, bool defaultValue) => headers.GetListValue(key, index, defaultValue, BooleanParse);

        /// <summary>
        /// C can be any ICollection&lt;bool&gt; with a parameterless constructor, such as
        /// List&lt;bool&gt; or LinkedList&lt;bool&gt;.
        /// </summary>
        public static C GetBooleanCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<bool>, new() => headers.GetCollection<bool, C>(key, BooleanParse);
        /// <summary>
        /// Absent or empty elements become null entries in C.
        /// </summary>
        public static C GetOptionalBooleanCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<bool?>, new() => headers.GetOptionalCollection<bool, C>(key, BooleanParse);
        public static C GetBooleanCollection<C>(this IDictionary<string, string> headers, string key, bool defaultValue) where C : ICollection<bool>, new() => headers.GetCollection<bool, C>(key, defaultValue, bool.Parse);
        /// <summary>
        /// Returns every flag in index order, with the length taken from key.COUNT.
        /// </summary>
        public static List<bool> GetBooleanList<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<bool, List<bool>>(key, BooleanParse);
        public static List<bool?> GetOptionalBooleanList(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<bool, List<bool?>>(key, BooleanParse);
        public static List<bool> GetBooleanList<T>(this IDictionary<string, string> headers, string key, bool defaultValue) => headers.GetCollection<bool, List<bool>>(key, defaultValue, BooleanParse);

        /// <summary>
        /// A bool set holds at most two values, so any number of stored flags collapses to {true},
        /// {false} or {true, false}.
        /// </summary>
        public static HashSet<bool> GetBooleanSet(this IDictionary<string, string> headers, string key) => headers.GetCollection<bool, HashSet<bool>>(key, BooleanParse);
        /// <summary>
        /// Holds at most three distinct entries: true, false and null.
        /// </summary>
        public static HashSet<bool?> GetOptionalBooleanSet(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<bool, HashSet<bool?>>(key, BooleanParse);
        /// <summary>
        /// Gaps filled with defaultValue merge with any stored flag of the same value.
        /// </summary>
        public static HashSet<bool> GetBooleanSet(this IDictionary<string, string> headers, string key, bool defaultValue) => headers.GetCollection<bool, HashSet<bool>>(key, defaultValue, BooleanParse);
        #endregion
        #region Getters SByte
        /// <summary>
        /// SByteParse accepts -128 to 127, so "-5" gives -5 while "200" throws OverflowException.
        /// </summary>
        public static sbyte GetSByte(this IDictionary<string, string> headers, string key) => headers.GetValue(key, SByteParse);

        /// <summary>
        /// Empty or absent gives null, while "0" gives 0.
        /// </summary>
        public static sbyte? GetOptionalSByte(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, SByteParse);

        /// <summary>
        /// With default -1, absent gives -1 and "12" gives 12.
        /// </summary>
        public static sbyte GetSByte(this IDictionary<string, string> headers, string key, sbyte defaultValue) => headers.GetValue(key, defaultValue, SByteParse);

        // List components.
        public static sbyte GetListSByte(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, SByteParse);
        public static sbyte? GetOptionalListSByte(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, SByteParse);
        public static sbyte GetListSByte(this IDictionary<string, string> headers, string key, int index, sbyte defaultValue) => headers.GetListValue(key, index, defaultValue, SByteParse);

        /// <summary>
        /// Elements are parsed in index order, and the first out-of-range one, such as "128", stops
        /// the read with OverflowException.
        /// </summary>
        public static C GetSByteCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<sbyte>, new() => headers.GetCollection<sbyte, C>(key, SByteParse);
        public static C GetOptionalSByteCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<sbyte?>, new() => headers.GetOptionalCollection<sbyte, C>(key, SByteParse);
        public static C GetSByteCollection<C>(this IDictionary<string, string> headers, string key, sbyte defaultValue) where C : ICollection<sbyte>, new() => headers.GetCollection<sbyte, C>(key, defaultValue, sbyte.Parse);
        /// <summary>
        /// Returns the signed bytes in index order.
        /// </summary>
        public static List<sbyte> GetSByteList<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<sbyte, List<sbyte>>(key, SByteParse);
        public static List<sbyte?> GetOptionalSByteList(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<sbyte, List<sbyte?>>(key, SByteParse);
        public static List<sbyte> GetSByteList<T>(this IDictionary<string, string> headers, string key, sbyte defaultValue) => headers.GetCollection<sbyte, List<sbyte>>(key, defaultValue, SByteParse);

        /// <summary>
        /// Duplicates collapse, so the set never exceeds 256 entries.
        /// </summary>
        public static HashSet<sbyte> GetSByteSet(this IDictionary<string, string> headers, string key) => headers.GetCollection<sbyte, HashSet<sbyte>>(key, SByteParse);
        public static HashSet<sbyte?> GetOptionalSByteSet(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<sbyte, HashSet<sbyte?>>(key, SByteParse);
        public static HashSet<sbyte> GetSByteSet(this IDictionary<string, string> headers, string key, sbyte defaultValue) => headers.GetCollection<sbyte, HashSet<sbyte>>(key, defaultValue, SByteParse);
        #endregion
        #region Getters Byte
        /// <summary>
        /// ByteParse accepts 0 to 255. "-1" or "256" throws OverflowException, and "0x1F" throws
        /// FormatException because hex is not part of the default integer style.
        /// </summary>
        public static byte GetByte(this IDictionary<string, string> headers, string key) => headers.GetValue(key, ByteParse);

        /// <summary>
        /// Absent or empty gives null rather than 0.
        /// </summary>
        public static byte? GetOptionalByte(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, ByteParse);

        /// <summary>
        /// With default 0, absent gives 0 and " 7 " gives 7, since leading and trailing white space
        /// are allowed.
        /// </summary>
        public static byte GetByte(this IDictionary<string, string> headers, string key, byte defaultValue) => headers.GetValue(key, defaultValue, ByteParse);

        // List components.
        public static byte GetListByte(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, ByteParse);
        public static byte? GetOptionalListByte(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, ByteParse);
        public static byte GetListByte(this IDictionary<string, string> headers, string key, int index, byte defaultValue) => headers.GetListValue(key, index, defaultValue, ByteParse);

        /// <summary>
        /// Reads a byte list back element by element, each as the decimal text the byte list Add
        /// wrote.
        /// </summary>
        public static C GetByteCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<byte>, new() => headers.GetCollection<byte, C>(key, ByteParse);
        public static C GetOptionalByteCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<byte?>, new() => headers.GetOptionalCollection<byte, C>(key, ByteParse);
        public static C GetByteCollection<C>(this IDictionary<string, string> headers, string key, byte defaultValue) where C : ICollection<byte>, new() => headers.GetCollection<byte, C>(key, defaultValue, byte.Parse);
        /// <summary>
        /// b.COUNT = "2", b[0] = "0" and b[1] = "255" give [0, 255].
        /// </summary>
        public static List<byte> GetByteList<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<byte, List<byte>>(key, ByteParse);
        public static List<byte?> GetOptionalByteList(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<byte, List<byte?>>(key, ByteParse);
        public static List<byte> GetByteList<T>(this IDictionary<string, string> headers, string key, byte defaultValue) => headers.GetCollection<byte, List<byte>>(key, defaultValue, ByteParse);

        /// <summary>
        /// A byte set holds at most 256 distinct values.
        /// </summary>
        public static HashSet<byte> GetByteSet(this IDictionary<string, string> headers, string key) => headers.GetCollection<byte, HashSet<byte>>(key, ByteParse);
        public static HashSet<byte?> GetOptionalByteSet(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<byte, HashSet<byte?>>(key, ByteParse);
        public static HashSet<byte> GetByteSet(this IDictionary<string, string> headers, string key, byte defaultValue) => headers.GetCollection<byte, HashSet<byte>>(key, defaultValue, ByteParse);
        #endregion
        #region Getters Int16
        /// <summary>
        /// Int16Parse accepts -32768 to 32767, so "40000" throws OverflowException.
        /// </summary>
        public static short GetInt16(this IDictionary<string, string> headers, string key) => headers.GetValue(key, Int16Parse);

        public static short? GetOptionalInt16(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, Int16Parse);

        /// <summary>
        /// With default 0, absent or "" gives 0 and "12" gives 12. "1.5" throws FormatException,
        /// because the integer style allows no decimal point.
        /// </summary>
        public static short GetInt16(this IDictionary<string, string> headers, string key, short defaultValue) => headers.GetValue(key, defaultValue, Int16Parse);

        // List components.
        public static short GetListInt16(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, Int16Parse);
        public static short? GetOptionalListInt16(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, Int16Parse);
        public static short GetListInt16(this IDictionary<string, string> headers, string key, int index, short defaultValue) => headers.GetListValue(key, index, defaultValue, Int16Parse);

        /// <summary>
        /// Parses each element with Int16Parse, so a value written from a wider type must fit in
        /// Int16 to read back here.
        /// </summary>
        public static C GetInt16Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<short>, new() => headers.GetCollection<short, C>(key, Int16Parse);
        public static C GetOptionalInt16Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<short?>, new() => headers.GetOptionalCollection<short, C>(key, Int16Parse);
        public static C GetInt16Collection<C>(this IDictionary<string, string> headers, string key, short defaultValue) where C : ICollection<short>, new() => headers.GetCollection<short, C>(key, defaultValue, short.Parse);
        public static List<short> GetInt16List<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<short, List<short>>(key, Int16Parse);
        public static List<short?> GetOptionalInt16List(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<short, List<short?>>(key, Int16Parse);
        public static List<short> GetInt16List<T>(this IDictionary<string, string> headers, string key, short defaultValue) => headers.GetCollection<short, List<short>>(key, defaultValue, Int16Parse);

        /// <summary>
        /// Duplicates collapse and order is not kept.
        /// </summary>
        public static HashSet<short> GetInt16Set(this IDictionary<string, string> headers, string key) => headers.GetCollection<short, HashSet<short>>(key, Int16Parse);
        public static HashSet<short?> GetOptionalInt16Set(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<short, HashSet<short?>>(key, Int16Parse);
        public static HashSet<short> GetInt16Set(this IDictionary<string, string> headers, string key, short defaultValue) => headers.GetCollection<short, HashSet<short>>(key, defaultValue, Int16Parse);
        #endregion
        #region Getters UInt16
        /// <summary>
        /// UInt16Parse accepts 0 to 65535, so "-1" throws OverflowException.
        /// </summary>
        public static ushort GetUInt16(this IDictionary<string, string> headers, string key) => headers.GetValue(key, UInt16Parse);

        public static ushort? GetOptionalUInt16(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, UInt16Parse);

        /// <summary>
        /// With default 80, an absent or empty entry gives 80.
        /// </summary>
        public static ushort GetUInt16(this IDictionary<string, string> headers, string key, ushort defaultValue) => headers.GetValue(key, defaultValue, UInt16Parse);

        // List components.
        public static ushort GetListUInt16(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, UInt16Parse);
        public static ushort? GetOptionalListUInt16(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, UInt16Parse);
        public static ushort GetListUInt16(this IDictionary<string, string> headers, string key, int index, ushort defaultValue) => headers.GetListValue(key, index, defaultValue, UInt16Parse);

        /// <summary>
        /// Elements are parsed in index order into C.
        /// </summary>
        public static C GetUInt16Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<ushort>, new() => headers.GetCollection<ushort, C>(key, UInt16Parse);
        public static C GetOptionalUInt16Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<ushort?>, new() => headers.GetOptionalCollection<ushort, C>(key, UInt16Parse);
        public static C GetUInt16Collection<C>(this IDictionary<string, string> headers, string key, ushort defaultValue) where C : ICollection<ushort>, new() => headers.GetCollection<ushort, C>(key, defaultValue, ushort.Parse);
        public static List<ushort> GetUInt16List<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<ushort, List<ushort>>(key, UInt16Parse);
        public static List<ushort?> GetOptionalUInt16List(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<ushort, List<ushort?>>(key, UInt16Parse);
        public static List<ushort> GetUInt16List<T>(this IDictionary<string, string> headers, string key, ushort defaultValue) => headers.GetCollection<ushort, List<ushort>>(key, defaultValue, UInt16Parse);

        public static HashSet<ushort> GetUInt16Set(this IDictionary<string, string> headers, string key) => headers.GetCollection<ushort, HashSet<ushort>>(key, UInt16Parse);
        public static HashSet<ushort?> GetOptionalUInt16Set(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<ushort, HashSet<ushort?>>(key, UInt16Parse);
        public static HashSet<ushort> GetUInt16Set(this IDictionary<string, string> headers, string key, ushort defaultValue) => headers.GetCollection<ushort, HashSet<ushort>>(key, defaultValue, UInt16Parse);

        #endregion
        #region Getters Int32
        /// <summary>
        /// Int32Parse allows surrounding white space and a leading sign, so " -42 " gives -42.
        /// "1,000" throws FormatException, because group separators are not allowed.
        /// </summary>
        public static int GetInt32(this IDictionary<string, string> headers, string key) => headers.GetValue(key, Int32Parse);

        /// <summary>
        /// "" gives null and "0" gives 0.
        /// </summary>
        public static int? GetOptionalInt32(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, Int32Parse);

        /// <summary>
        /// With default 30, absent gives 30 and "45" gives 45.
        /// </summary>
        public static int GetInt32(this IDictionary<string, string> headers, string key, int defaultValue) => headers.GetValue(key, defaultValue, Int32Parse);

        // List components.
        public static int GetListInt32(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, Int32Parse);
        /// <summary>
        /// Returns null for an absent or empty element at that index.
        /// </summary>
        public static int? GetOptionalListInt32(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, Int32Parse);
        public static int GetListInt32(this IDictionary<string, string> headers, string key, int index, int defaultValue) => headers.GetListValue(key, index, defaultValue, Int32Parse);

        /// <summary>
        /// Any ICollection&lt;int&gt; with a parameterless constructor can receive the elements.
        /// </summary>
        public static C GetInt32Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<int>, new() => headers.GetCollection<int, C>(key, Int32Parse);
        public static C GetOptionalInt32Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<int?>, new() => headers.GetOptionalCollection<int, C>(key, Int32Parse);
        public static C GetInt32Collection<C>(this IDictionary<string, string> headers, string key, int defaultValue) where C : ICollection<int>, new() => headers.GetCollection<int, C>(key, defaultValue, int.Parse);
        /// <summary>
        /// Reverses the int list writer: ids.COUNT = "2", ids[0] = "7" and ids[1] = "42" give [7,
        /// 42].
        /// </summary>
        public static List<int> GetInt32List<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<int, List<int>>(key, Int32Parse);
        public static List<int?> GetOptionalInt32List(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<int, List<int?>>(key, Int32Parse);
        public static List<int> GetInt32List<T>(this IDictionary<string, string> headers, string key, int defaultValue) => headers.GetCollection<int, List<int>>(key, defaultValue, Int32Parse);

        /// <summary>
        /// Elements 7, 7, 42 give {7, 42}.
        /// </summary>
        public static HashSet<int> GetInt32Set(this IDictionary<string, string> headers, string key) => headers.GetCollection<int, HashSet<int>>(key, Int32Parse);
        public static HashSet<int?> GetOptionalInt32Set(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<int, HashSet<int?>>(key, Int32Parse);
        public static HashSet<int> GetInt32Set(this IDictionary<string, string> headers, string key, int defaultValue) => headers.GetCollection<int, HashSet<int>>(key, defaultValue, Int32Parse);
        #endregion
        #region Getters UInt32
        /// <summary>
        /// UInt32Parse accepts 0 to 4294967295, so both "-1" and "4294967296" throw
        /// OverflowException.
        /// </summary>
        public static uint GetUInt32(this IDictionary<string, string> headers, string key) => headers.GetValue(key, UInt32Parse);

        public static uint? GetOptionalUInt32(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, UInt32Parse);

        /// <summary>
        /// The default applies only to an absent or empty entry, not to out-of-range text.
        /// </summary>
        public static uint GetUInt32(this IDictionary<string, string> headers, string key, uint defaultValue) => headers.GetValue(key, defaultValue, UInt32Parse);

        // List components.
        public static uint GetListUInt32(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, UInt32Parse);
        public static uint? GetOptionalListUInt32(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, UInt32Parse);
        public static uint GetListUInt32(this IDictionary<string, string> headers, string key, int index, uint defaultValue) => headers.GetListValue(key, index, defaultValue, UInt32Parse);

        public static C GetUInt32Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<uint>, new() => headers.GetCollection<uint, C>(key, UInt32Parse);
        public static C GetOptionalUInt32Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<uint?>, new() => headers.GetOptionalCollection<uint, C>(key, UInt32Parse);
        public static C GetUInt32Collection<C>(this IDictionary<string, string> headers, string key, uint defaultValue) where C : ICollection<uint>, new() => headers.GetCollection<uint, C>(key, defaultValue, uint.Parse);
        /// <summary>
        /// Returns the unsigned values in index order.
        /// </summary>
        public static List<uint> GetUInt32List<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<uint, List<uint>>(key, UInt32Parse);
        public static List<uint?> GetOptionalUInt32List(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<uint, List<uint?>>(key, UInt32Parse);
        public static List<uint> GetUInt32List<T>(this IDictionary<string, string> headers, string key, uint defaultValue) => headers.GetCollection<uint, List<uint>>(key, defaultValue, UInt32Parse);

        /// <summary>
        /// Duplicates collapse into one entry each.
        /// </summary>
        public static HashSet<uint> GetUInt32Set(this IDictionary<string, string> headers, string key) => headers.GetCollection<uint, HashSet<uint>>(key, UInt32Parse);
        public static HashSet<uint?> GetOptionalUInt32Set(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<uint, HashSet<uint?>>(key, UInt32Parse);
        public static HashSet<uint> GetUInt32Set(this IDictionary<string, string> headers, string key, uint defaultValue) => headers.GetCollection<uint, HashSet<uint>>(key, defaultValue, UInt32Parse);

        #endregion
        #region Getters Int64
        /// <summary>
        /// Int64Parse covers -9223372036854775808 to 9223372036854775807, and one more in either
        /// direction throws OverflowException.
        /// </summary>
        public static long GetInt64(this IDictionary<string, string> headers, string key) => headers.GetValue(key, Int64Parse);

        public static long? GetOptionalInt64(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, Int64Parse);

        /// <summary>
        /// The default applies only when the entry is absent or empty.
        /// </summary>
        public static long GetInt64(this IDictionary<string, string> headers, string key, long defaultValue) => headers.GetValue(key, defaultValue, Int64Parse);

        // List components.
        public static long GetListInt64(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, Int64Parse);
        /// <summary>
        /// Returns null for a gap at that index.
        /// </summary>
        public static long? GetOptionalListInt64(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, Int64Parse);
        public static long GetListInt64(this IDictionary<string, string> headers, string key, int index, long defaultValue) => headers.GetListValue(key, index, defaultValue, Int64Parse);

        public static C GetInt64Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<long>, new() => headers.GetCollection<long, C>(key, Int64Parse);
        public static C GetOptionalInt64Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<long?>, new() => headers.GetOptionalCollection<long, C>(key, Int64Parse);
        public static C GetInt64Collection<C>(this IDictionary<string, string> headers, string key, long defaultValue) where C : ICollection<long>, new() => headers.GetCollection<long, C>(key, defaultValue, long.Parse);
        /// <summary>
        /// Returns the longs in stored index order.
        /// </summary>
        public static List<long> GetInt64List<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<long, List<long>>(key, Int64Parse);
        public static List<long?> GetOptionalInt64List(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<long, List<long?>>(key, Int64Parse);
        public static List<long> GetInt64List<T>(this IDictionary<string, string> headers, string key, long defaultValue) => headers.GetCollection<long, List<long>>(key, defaultValue, Int64Parse);

        /// <summary>
        /// Set of the distinct stored longs.
        /// </summary>
        public static HashSet<long> GetInt64Set(this IDictionary<string, string> headers, string key) => headers.GetCollection<long, HashSet<long>>(key, Int64Parse);
        public static HashSet<long?> GetOptionalInt64Set(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<long, HashSet<long?>>(key, Int64Parse);
        public static HashSet<long> GetInt64Set(this IDictionary<string, string> headers, string key, long defaultValue) => headers.GetCollection<long, HashSet<long>>(key, defaultValue, Int64Parse);

        #endregion
        #region Getters UInt64
        /// <summary>
        /// UInt64Parse reads values up to "18446744073709551615", and a negative value such as "-1"
        /// throws OverflowException.
        /// </summary>
        public static ulong GetUInt64(this IDictionary<string, string> headers, string key) => headers.GetValue(key, UInt64Parse);

        public static ulong? GetOptionalUInt64(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, UInt64Parse);

        /// <summary>
        /// The default applies only when the entry is absent or empty.
        /// </summary>
        public static ulong GetUInt64(this IDictionary<string, string> headers, string key, ulong defaultValue) => headers.GetValue(key, defaultValue, UInt64Parse);

        // List components.
        public static ulong GetListUInt64(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, UInt64Parse);
        /// <summary>
        /// Returns null for a gap at that index.
        /// </summary>
        public static ulong? GetOptionalListUInt64(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, UInt64Parse);
        public static ulong GetListUInt64(this IDictionary<string, string> headers, string key, int index, ulong defaultValue) => headers.GetListValue(key, index, defaultValue, UInt64Parse);

        public static C GetUInt64Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<ulong>, new() => headers.GetCollection<ulong, C>(key, UInt64Parse);
        public static C GetOptionalUInt64Collection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<ulong?>, new() => headers.GetOptionalCollection<ulong, C>(key, UInt64Parse);
        public static C GetUInt64Collection<C>(this IDictionary<string, string> headers, string key, ulong defaultValue) where C : ICollection<ulong>, new() => headers.GetCollection<ulong, C>(key, defaultValue, ulong.Parse);
        /// <summary>
        /// Returns the ulongs in index order.
        /// </summary>
        public static List<ulong> GetUInt64List<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<ulong, List<ulong>>(key, UInt64Parse);
        public static List<ulong?> GetOptionalUInt64List(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<ulong, List<ulong?>>(key, UInt64Parse);
        public static List<ulong> GetUInt64List<T>(this IDictionary<string, string> headers, string key, ulong defaultValue) => headers.GetCollection<ulong, List<ulong>>(key, defaultValue, UInt64Parse);

        /// <summary>
        /// Set of the distinct stored ulongs.
        /// </summary>
        public static HashSet<ulong> GetUInt64Set(this IDictionary<string, string> headers, string key) => headers.GetCollection<ulong, HashSet<ulong>>(key, UInt64Parse);
        public static HashSet<ulong?> GetOptionalUInt64Set(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<ulong, HashSet<ulong?>>(key, UInt64Parse);
        public static HashSet<ulong> GetUInt64Set(this IDictionary<string, string> headers, string key, ulong defaultValue) => headers.GetCollection<ulong, HashSet<ulong>>(key, defaultValue, UInt64Parse);

        #endregion
        #region Getters Single
        /// <summary>
        /// SingleParse uses en-US with the default float style, which allows group separators in
        /// the integer part. So "1,5" reads as 15, not 1.5, while "1.5" reads as 1.5.
        /// </summary>
        public static float GetSingle(this IDictionary<string, string> headers, string key) => headers.GetValue(key, SingleParse);

        /// <summary>
        /// Empty or absent gives null, while "0" gives 0.
        /// </summary>
        public static float? GetOptionalSingle(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, SingleParse);

        /// <summary>
        /// With default 1.0f, absent gives 1 and "2.5" gives 2.5.
        /// </summary>
        public static float GetSingle(this IDictionary<string, string> headers, string key, float defaultValue) => headers.GetValue(key, defaultValue, SingleParse);

        // List components.
        public static float GetListSingle(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, SingleParse);
        /// <summary>
        /// Returns null for a gap at that index.
        /// </summary>
        public static float? GetOptionalListSingle(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, SingleParse);
        public static float GetListSingle(this IDictionary<string, string> headers, string key, int index, float defaultValue) => headers.GetListValue(key, index, defaultValue, SingleParse);

        /// <summary>
        /// Each element goes through SingleParse with the fixed culture.
        /// </summary>
        public static C GetSingleCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<float>, new() => headers.GetCollection<float, C>(key, SingleParse);
        public static C GetOptionalSingleCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<float?>, new() => headers.GetOptionalCollection<float, C>(key, SingleParse);
        public static C GetSingleCollection<C>(this IDictionary<string, string> headers, string key, float defaultValue) where C : ICollection<float>, new() => headers.GetCollection<float, C>(key, defaultValue, SingleParse);
        /// <summary>
        /// Returns the floats in index order.
        /// </summary>
        public static List<float> GetSingleList<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<float, List<float>>(key, SingleParse);
        public static List<float?> GetOptionalSingleList(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<float, List<float?>>(key, SingleParse);
        public static List<float> GetSingleList<T>(this IDictionary<string, string> headers, string key, float defaultValue) => headers.GetCollection<float, List<float>>(key, defaultValue, SingleParse);

        /// <summary>
        /// Set membership uses exact float equality, so values that differ only in the last digit
        /// stay separate.
        /// </summary>
        public static HashSet<float> GetSingleSet(this IDictionary<string, string> headers, string key) => headers.GetCollection<float, HashSet<float>>(key, SingleParse);
        public static HashSet<float?> GetOptionalSingleSet(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<float, HashSet<float?>>(key, SingleParse);
        public static HashSet<float> GetSingleSet(this IDictionary<string, string> headers, string key, float defaultValue) => headers.GetCollection<float, HashSet<float>>(key, defaultValue, SingleParse);

        #endregion
        #region Getters Double

        /// <summary>
        /// DoubleParse accepts a sign and exponent, so "-2.5E-3" gives -0.0025.
        /// </summary>
        public static double GetDouble(this IDictionary<string, string> headers, string key) => headers.GetValue(key, DoubleParse);

        /// <summary>
        /// Absent or empty gives null.
        /// </summary>
        public static double? GetOptionalDouble(this IDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, DoubleParse);

        /// <summary>
        /// With default 0.5, absent gives 0.5, while "abc" throws FormatException.
        /// </summary>
        public static double GetDouble(this IDictionary<string, string> headers, string key, double defaultValue) => headers.GetValue(key, defaultValue, DoubleParse);

        // List components.
        public static double GetListDouble(this IDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, DoubleParse);
        /// <summary>
        /// Returns null for a gap at that index.
        /// </summary>
        public static double? GetOptionalListDouble(this IDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, DoubleParse);
        public static double GetListDouble(this IDictionary<string, string> headers, string key, int index, double defaultValue) => headers.GetListValue(key, index, defaultValue, DoubleParse);

        /// <summary>
        /// Elements are parsed with DoubleParse in index order.
        /// </summary>
        public static C GetDoubleCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<double>, new() => headers.GetCollection<double, C>(key, DoubleParse);
        public static C GetOptionalDoubleCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<double?>, new() => headers.GetOptionalCollection<double, C>(key, DoubleParse);
        public static C GetDoubleCollection<C>(this IDictionary<string, string> headers, string key, double defaultValue) where C : ICollection<double>, new() => headers.GetCollection<double, C>(key, defaultValue, DoubleParse);
        /// <summary>
        /// Returns the doubles in index order, duplicates kept.
        /// </summary>
        public static List<double> GetDoubleList<T>(this IDictionary<string, string> headers, string key) => headers.GetCollection<double, List<double>>(key, DoubleParse);
        public static List<double?> GetOptionalDoubleList(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<double, List<double?>>(key, DoubleParse);
        public static List<double> GetDoubleList<T>(this IDictionary<string, string> headers, string key, double defaultValue) => headers.GetCollection<double, List<double>>(key, defaultValue, DoubleParse);

        /// <summary>
        /// Values that are exactly equal as doubles collapse into one entry.
        /// </summary>
        public static HashSet<double> GetDoubleSet(this IDictionary<string, string> headers, string key) => headers.GetCollection<double, HashSet<double>>(key, DoubleParse);
        public static HashSet<double?> GetOptionalDoubleSet(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<double, HashSet<double?>>(key, DoubleParse);
        public static HashSet<double> GetDoubleSet(this IDictionary<string, string> headers, string key, double defaultValue) => headers.GetCollection<double, HashSet<double>>(key, defaultValue, DoubleParse);

        #endregion
        #endregion
        #region IReadOnlyDictionary
        #region Getters Boolean
        /// <summary>
        /// Receivers typed as IReadOnlyDictionary&lt;string, string&gt; land here, and parsing and
        /// errors match the IDictionary GetBoolean.
        /// </summary>
        public static bool GetBoolean(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, BooleanParse);

        /// <summary>
        /// A read-only dictionary holding flag = "" gives null, and one holding flag = "TRUE" gives
        /// true.
        /// </summary>
        public static bool? GetOptionalBoolean(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, BooleanParse);

        /// <summary>
        /// With default false, an absent key gives false and " true " gives true.
        /// </summary>
        public static bool GetBoolean(this IReadOnlyDictionary<string, string> headers, string key, bool defaultValue) => headers.GetValue(key, defaultValue, BooleanParse);

        // List components.
        public static bool GetListBoolean(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, BooleanParse);
        /// <summary>
        /// Returns null for a gap in the list, such as index 1 when only flags[0] and flags[2]
        /// exist.
        /// </summary>
        public static bool? GetOptionalListBoolean(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, BooleanParse);
        public static bool GetListBoolean(this IReadOnlyDictionary<string, string> headers, string key, int index, bool defaultValue) => headers.GetListValue(key, index, defaultValue, BooleanParse);

        /// <summary>
        /// Adds the parsed flags to a new C in index order.
        /// </summary>
        public static C GetBooleanCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<bool>, new() => headers.GetCollection<bool, C>(key, BooleanParse);
        public static C GetOptionalBooleanCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<bool?>, new() => headers.GetOptionalCollection<bool, C>(key, BooleanParse);
        public static C GetBooleanCollection<C>(this IReadOnlyDictionary<string, string> headers, string key, bool defaultValue) where C : ICollection<bool>, new() => headers.GetCollection<bool, C>(key, defaultValue, bool.Parse);
        /// <summary>
        /// Returns the flags in index order.
        /// </summary>
        public static List<bool> GetBooleanList<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<bool, List<bool>>(key, BooleanParse);
        public static List<bool?> GetOptionalBooleanList(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<bool, List<bool?>>(key, BooleanParse);
        public static List<bool> GetBooleanList<T>(this IReadOnlyDictionary<string, string> headers, string key, bool defaultValue) => headers.GetCollection<bool, List<bool>>(key, defaultValue, BooleanParse);

        /// <summary>
        /// Collapses to at most two values.
        /// </summary>
        public static HashSet<bool> GetBooleanSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<bool, HashSet<bool>>(key, BooleanParse);
        public static HashSet<bool?> GetOptionalBooleanSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<bool, HashSet<bool?>>(key, BooleanParse);
        public static HashSet<bool> GetBooleanSet(this IReadOnlyDictionary<string, string> headers, string key, bool defaultValue) => headers.GetCollection<bool, HashSet<bool>>(key, defaultValue, BooleanParse);
        #endregion
        #region Getters SByte
        /// <summary>
        /// Uses the same range as the IDictionary GetSByte: -128 to 127.
        /// </summary>
        public static sbyte GetSByte(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, SByteParse);

        public static sbyte? GetOptionalSByte(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, SByteParse);

        /// <summary>
        /// The default replaces only an absent or empty entry.
        /// </summary>
        public static sbyte GetSByte(this IReadOnlyDictionary<string, string> headers, string key, sbyte defaultValue) => headers.GetValue(key, defaultValue, SByteParse);

        // List components.
        public static sbyte GetListSByte(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, SByteParse);
        public static sbyte? GetOptionalListSByte(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, SByteParse);
        public static sbyte GetListSByte(this IReadOnlyDictionary<string, string> headers, string key, int index, sbyte defaultValue) => headers.GetListValue(key, index, defaultValue, SByteParse);

        /// <summary>
        /// Parses each stored element with SByteParse.
        /// </summary>
        public static C GetSByteCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<sbyte>, new() => headers.GetCollection<sbyte, C>(key, SByteParse);
        public static C GetOptionalSByteCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<sbyte?>, new() => headers.GetOptionalCollection<sbyte, C>(key, SByteParse);
        public static C GetSByteCollection<C>(this IReadOnlyDictionary<string, string> headers, string key, sbyte defaultValue) where C : ICollection<sbyte>, new() => headers.GetCollection<sbyte, C>(key, defaultValue, sbyte.Parse);
        public static List<sbyte> GetSByteList<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<sbyte, List<sbyte>>(key, SByteParse);
        public static List<sbyte?> GetOptionalSByteList(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<sbyte, List<sbyte?>>(key, SByteParse);
        public static List<sbyte> GetSByteList<T>(this IReadOnlyDictionary<string, string> headers, string key, sbyte defaultValue) => headers.GetCollection<sbyte, List<sbyte>>(key, defaultValue, SByteParse);

        /// <summary>
        /// Set of the distinct stored signed bytes.
        /// </summary>
        public static HashSet<sbyte> GetSByteSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<sbyte, HashSet<sbyte>>(key, SByteParse);
        public static HashSet<sbyte?> GetOptionalSByteSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<sbyte, HashSet<sbyte?>>(key, SByteParse);
        public static HashSet<sbyte> GetSByteSet(this IReadOnlyDictionary<string, string> headers, string key, sbyte defaultValue) => headers.GetCollection<sbyte, HashSet<sbyte>>(key, defaultValue, SByteParse);
        #endregion
        #region Getters Byte
        /// <summary>
        /// Accepts 0 to 255, and out-of-range text throws OverflowException.
        /// </summary>
        public static byte GetByte(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, ByteParse);

        public static byte? GetOptionalByte(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, ByteParse);

        /// <summary>
        /// The default replaces only an absent or empty entry.
        /// </summary>
        public static byte GetByte(this IReadOnlyDictionary<string, string> headers, string key, byte defaultValue) => headers.GetValue(key, defaultValue, ByteParse);

        // List components.
        public static byte GetListByte(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, ByteParse);
        public static byte? GetOptionalListByte(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, ByteParse);
        public static byte GetListByte(this IReadOnlyDictionary<string, string> headers, string key, int index, byte defaultValue) => headers.GetListValue(key, index, defaultValue, ByteParse);

        /// <summary>
        /// Parses each stored element with ByteParse.
        /// </summary>
        public static C GetByteCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<byte>, new() => headers.GetCollection<byte, C>(key, ByteParse);
        public static C GetOptionalByteCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<byte?>, new() => headers.GetOptionalCollection<byte, C>(key, ByteParse);
        public static C GetByteCollection<C>(this IReadOnlyDictionary<string, string> headers, string key, byte defaultValue) where C : ICollection<byte>, new() => headers.GetCollection<byte, C>(key, defaultValue, byte.Parse);
        public static List<byte> GetByteList<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<byte, List<byte>>(key, ByteParse);
        public static List<byte?> GetOptionalByteList(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<byte, List<byte?>>(key, ByteParse);
        public static List<byte> GetByteList<T>(this IReadOnlyDictionary<string, string> headers, string key, byte defaultValue) => headers.GetCollection<byte, List<byte>>(key, defaultValue, ByteParse);

        /// <summary>
        /// At most 256 distinct entries.
        /// </summary>
        public static HashSet<byte> GetByteSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<byte, HashSet<byte>>(key, ByteParse);
        public static HashSet<byte?> GetOptionalByteSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<byte, HashSet<byte?>>(key, ByteParse);
        public static HashSet<byte> GetByteSet(this IReadOnlyDictionary<string, string> headers, string key, byte defaultValue) => headers.GetCollection<byte, HashSet<byte>>(key, defaultValue, ByteParse);
        #endregion
        #region Getters Int16
        /// <summary>
        /// Accepts -32768 to 32767.
        /// </summary>
        public static short GetInt16(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, Int16Parse);

        public static short? GetOptionalInt16(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, Int16Parse);

        /// <summary>
        /// The default replaces only an absent or empty entry.
        /// </summary>
        public static short GetInt16(this IReadOnlyDictionary<string, string> headers, string key, short defaultValue) => headers.GetValue(key, defaultValue, Int16Parse);

        // List components.
        public static short GetListInt16(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, Int16Parse);
        public static short? GetOptionalListInt16(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, Int16Parse);
        public static short GetListInt16(this IReadOnlyDictionary<string, string> headers, string key, int index, short defaultValue) => headers.GetListValue(key, index, defaultValue, Int16Parse);

        /// <summary>
        /// Parses each stored element with Int16Parse.
        /// </summary>
        public static C GetInt16Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<short>, new() => headers.GetCollection<short, C>(key, Int16Parse);
        public static C GetOptionalInt16Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<short?>, new() => headers.GetOptionalCollection<short, C>(key, Int16Parse);
        public static C GetInt16Collection<C>(this IReadOnlyDictionary<string, string> headers, string key, short defaultValue) where C : ICollection<short>, new() => headers.GetCollection<short, C>(key, defaultValue, short.Parse);
        public static List<short> GetInt16List<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<short, List<short>>(key, Int16Parse);
        public static List<short?> GetOptionalInt16List(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<short, List<short?>>(key, Int16Parse);
        public static List<short> GetInt16List<T>(this IReadOnlyDictionary<string, string> headers, string key, short defaultValue) => headers.GetCollection<short, List<short>>(key, defaultValue, Int16Parse);

        /// <summary>
        /// Set of the distinct stored shorts.
        /// </summary>
        public static HashSet<short> GetInt16Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<short, HashSet<short>>(key, Int16Parse);
        public static HashSet<short?> GetOptionalInt16Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<short, HashSet<short?>>(key, Int16Parse);
        public static HashSet<short> GetInt16Set(this IReadOnlyDictionary<string, string> headers, string key, short defaultValue) => headers.GetCollection<short, HashSet<short>>(key, defaultValue, Int16Parse);
        #endregion
        #region Getters UInt16
        /// <summary>
        /// Accepts 0 to 65535.
        /// </summary>
        public static ushort GetUInt16(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, UInt16Parse);

        public static ushort? GetOptionalUInt16(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, UInt16Parse);

        /// <summary>
        /// The default replaces only an absent or empty entry.
        /// </summary>
        public static ushort GetUInt16(this IReadOnlyDictionary<string, string> headers, string key, ushort defaultValue) => headers.GetValue(key, defaultValue, UInt16Parse);

        // List components.
        public static ushort GetListUInt16(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, UInt16Parse);
        public static ushort? GetOptionalListUInt16(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, UInt16Parse);
        public static ushort GetListUInt16(this IReadOnlyDictionary<string, string> headers, string key, int index, ushort defaultValue) => headers.GetListValue(key, index, defaultValue, UInt16Parse);

        /// <summary>
        /// Parses each stored element with UInt16Parse.
        /// </summary>
        public static C GetUInt16Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<ushort>, new() => headers.GetCollection<ushort, C>(key, UInt16Parse);
        public static C GetOptionalUInt16Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<ushort?>, new() => headers.GetOptionalCollection<ushort, C>(key, UInt16Parse);
        public static C GetUInt16Collection<C>(this IReadOnlyDictionary<string, string> headers, string key, ushort defaultValue) where C : ICollection<ushort>, new() => headers.GetCollection<ushort, C>(key, defaultValue, ushort.Parse);
        public static List<ushort> GetUInt16List<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<ushort, List<ushort>>(key, UInt16Parse);
        public static List<ushort?> GetOptionalUInt16List(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<ushort, List<ushort?>>(key, UInt16Parse);
        public static List<ushort> GetUInt16List<T>(this IReadOnlyDictionary<string, string> headers, string key, ushort defaultValue) => headers.GetCollection<ushort, List<ushort>>(key, defaultValue, UInt16Parse);

        /// <summary>
        /// Set of the distinct stored ushorts.
        /// </summary>
        public static HashSet<ushort> GetUInt16Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<ushort, HashSet<ushort>>(key, UInt16Parse);
        public static HashSet<ushort?> GetOptionalUInt16Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<ushort, HashSet<ushort?>>(key, UInt16Parse);
        public static HashSet<ushort> GetUInt16Set(this IReadOnlyDictionary<string, string> headers, string key, ushort defaultValue) => headers.GetCollection<ushort, HashSet<ushort>>(key, defaultValue, UInt16Parse);

        #endregion
        #region Getters Int32
        /// <summary>
        /// Read-only GetInt32. GetListCount on read-only receivers reads the length entry through
        /// this method.
        /// </summary>
        public static int GetInt32(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, Int32Parse);

        public static int? GetOptionalInt32(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, Int32Parse);

        /// <summary>
        /// With default 10, "" gives 10 and " 3 " gives 3.
        /// </summary>
        public static int GetInt32(this IReadOnlyDictionary<string, string> headers, string key, int defaultValue) => headers.GetValue(key, defaultValue, Int32Parse);

        // List components.
        public static int GetListInt32(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, Int32Parse);
        /// <summary>
        /// Returns null for a gap at that index.
        /// </summary>
        public static int? GetOptionalListInt32(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, Int32Parse);
        public static int GetListInt32(this IReadOnlyDictionary<string, string> headers, string key, int index, int defaultValue) => headers.GetListValue(key, index, defaultValue, Int32Parse);

        /// <summary>
        /// Parses each stored element with Int32Parse.
        /// </summary>
        public static C GetInt32Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<int>, new() => headers.GetCollection<int, C>(key, Int32Parse);
        public static C GetOptionalInt32Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<int?>, new() => headers.GetOptionalCollection<int, C>(key, Int32Parse);
        public static C GetInt32Collection<C>(this IReadOnlyDictionary<string, string> headers, string key, int defaultValue) where C : ICollection<int>, new() => headers.GetCollection<int, C>(key, defaultValue, int.Parse);
        /// <summary>
        /// Returns the ints in index order.
        /// </summary>
        public static List<int> GetInt32List<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<int, List<int>>(key, Int32Parse);
        public static List<int?> GetOptionalInt32List(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<int, List<int?>>(key, Int32Parse);
        public static List<int> GetInt32List<T>(this IReadOnlyDictionary<string, string> headers, string key, int defaultValue) => headers.GetCollection<int, List<int>>(key, defaultValue, Int32Parse);

        /// <summary>
        /// Set of the distinct stored ints.
        /// </summary>
        public static HashSet<int> GetInt32Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<int, HashSet<int>>(key, Int32Parse);
        public static HashSet<int?> GetOptionalInt32Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<int, HashSet<int?>>(key, Int32Parse);
        public static HashSet<int> GetInt32Set(this IReadOnlyDictionary<string, string> headers, string key, int defaultValue) => headers.GetCollection<int, HashSet<int>>(key, defaultValue, Int32Parse);
        #endregion
        #region Getters UInt32
        /// <summary>
        /// Accepts 0 to 4294967295.
        /// </summary>
        public static uint GetUInt32(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, UInt32Parse);

        public static uint? GetOptionalUInt32(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, UInt32Parse);

        /// <summary>
        /// The default replaces only an absent or empty entry.
        /// </summary>
        public static uint GetUInt32(this IReadOnlyDictionary<string, string> headers, string key, uint defaultValue) => headers.GetValue(key, defaultValue, UInt32Parse);

        // List components.
        public static uint GetListUInt32(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, UInt32Parse);
        public static uint? GetOptionalListUInt32(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, UInt32Parse);
        public static uint GetListUInt32(this IReadOnlyDictionary<string, string> headers, string key, int index, uint defaultValue) => headers.GetListValue(key, index, defaultValue, UInt32Parse);

        /// <summary>
        /// Parses each stored element with UInt32Parse.
        /// </summary>
        public static C GetUInt32Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<uint>, new() => headers.GetCollection<uint, C>(key, UInt32Parse);
        public static C GetOptionalUInt32Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<uint?>, new() => headers.GetOptionalCollection<uint, C>(key, UInt32Parse);
        public static C GetUInt32Collection<C>(this IReadOnlyDictionary<string, string> headers, string key, uint defaultValue) where C : ICollection<uint>, new() => headers.GetCollection<uint, C>(key, defaultValue, uint.Parse);
        public static List<uint> GetUInt32List<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<uint, List<uint>>(key, UInt32Parse);
        public static List<uint?> GetOptionalUInt32List(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<uint, List<uint?>>(key, UInt32Parse);
        public static List<uint> GetUInt32List<T>(this IReadOnlyDictionary<string, string> headers, string key, uint defaultValue) => headers.GetCollection<uint, List<uint>>(key, defaultValue, UInt32Parse);

        /// <summary>
        /// Set of the distinct stored uints.
        /// </summary>
        public static HashSet<uint> GetUInt32Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<uint, HashSet<uint>>(key, UInt32Parse);
        public static HashSet<uint?> GetOptionalUInt32Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<uint, HashSet<uint?>>(key, UInt32Parse);
        public static HashSet<uint> GetUInt32Set(this IReadOnlyDictionary<string, string> headers, string key, uint defaultValue) => headers.GetCollection<uint, HashSet<uint>>(key, defaultValue, UInt32Parse);

        #endregion
        #region Getters Int64
        /// <summary>
        /// Accepts the full long range.
        /// </summary>
        public static long GetInt64(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, Int64Parse);

        public static long? GetOptionalInt64(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, Int64Parse);

        /// <summary>
        /// The default replaces only an absent or empty entry.
        /// </summary>
        public static long GetInt64(this IReadOnlyDictionary<string, string> headers, string key, long defaultValue) => headers.GetValue(key, defaultValue, Int64Parse);

        // List components.
        public static long GetListInt64(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, Int64Parse);
        public static long? GetOptionalListInt64(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, Int64Parse);
        public static long GetListInt64(this IReadOnlyDictionary<string, string> headers, string key, int index, long defaultValue) => headers.GetListValue(key, index, defaultValue, Int64Parse);

        /// <summary>
        /// Parses each stored element with Int64Parse.
        /// </summary>
        public static C GetInt64Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<long>, new() => headers.GetCollection<long, C>(key, Int64Parse);
        public static C GetOptionalInt64Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<long?>, new() => headers.GetOptionalCollection<long, C>(key, Int64Parse);
        public static C GetInt64Collection<C>(this IReadOnlyDictionary<string, string> headers, string key, long defaultValue) where C : ICollection<long>, new() => headers.GetCollection<long, C>(key, defaultValue, long.Parse);
        public static List<long> GetInt64List<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<long, List<long>>(key, Int64Parse);
        public static List<long?> GetOptionalInt64List(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<long, List<long?>>(key, Int64Parse);
        public static List<long> GetInt64List<T>(this IReadOnlyDictionary<string, string> headers, string key, long defaultValue) => headers.GetCollection<long, List<long>>(key, defaultValue, Int64Parse);

        /// <summary>
        /// Set of the distinct stored longs.
        /// </summary>
        public static HashSet<long> GetInt64Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<long, HashSet<long>>(key, Int64Parse);
        public static HashSet<long?> GetOptionalInt64Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<long, HashSet<long?>>(key, Int64Parse);
        public static HashSet<long> GetInt64Set(this IReadOnlyDictionary<string, string> headers, string key, long defaultValue) => headers.GetCollection<long, HashSet<long>>(key, defaultValue, Int64Parse);
        #endregion
        #region Getters UInt64

        /// <summary>
        /// Accepts 0 to 18446744073709551615.
        /// </summary>
        public static ulong GetUInt64(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, UInt64Parse);

        public static ulong? GetOptionalUInt64(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, UInt64Parse);

        /// <summary>
        /// The default replaces only an absent or empty entry.
        /// </summary>
        public static ulong GetUInt64(this IReadOnlyDictionary<string, string> headers, string key, ulong defaultValue) => headers.GetValue(key, defaultValue, UInt64Parse);

        // List components.
        public static ulong GetListUInt64(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, UInt64Parse);
        public static ulong? GetOptionalListUInt64(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, UInt64Parse);
        public static ulong GetListUInt64(this IReadOnlyDictionary<string, string> headers, string key, int index, ulong defaultValue) => headers.GetListValue(key, index, defaultValue, UInt64Parse);

        /// <summary>
        /// Parses each stored element with UInt64Parse.
        /// </summary>
        public static C GetUInt64Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<ulong>, new() => headers.GetCollection<ulong, C>(key, UInt64Parse);
        public static C GetOptionalUInt64Collection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<ulong?>, new() => headers.GetOptionalCollection<ulong, C>(key, UInt64Parse);
        public static C GetUInt64Collection<C>(this IReadOnlyDictionary<string, string> headers, string key, ulong defaultValue) where C : ICollection<ulong>, new() => headers.GetCollection<ulong, C>(key, defaultValue, ulong.Parse);
        public static List<ulong> GetUInt64List<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<ulong, List<ulong>>(key, UInt64Parse);
        public static List<ulong?> GetOptionalUInt64List(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<ulong, List<ulong?>>(key, UInt64Parse);
        public static List<ulong> GetUInt64List<T>(this IReadOnlyDictionary<string, string> headers, string key, ulong defaultValue) => headers.GetCollection<ulong, List<ulong>>(key, defaultValue, UInt64Parse);

        /// <summary>
        /// Set of the distinct stored ulongs.
        /// </summary>
        public static HashSet<ulong> GetUInt64Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<ulong, HashSet<ulong>>(key, UInt64Parse);
        public static HashSet<ulong?> GetOptionalUInt64Set(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<ulong, HashSet<ulong?>>(key, UInt64Parse);
        public static HashSet<ulong> GetUInt64Set(this IReadOnlyDictionary<string, string> headers, string key, ulong defaultValue) => headers.GetCollection<ulong, HashSet<ulong>>(key, defaultValue, UInt64Parse);

        #endregion
        #region Getters Single

        /// <summary>
        /// Parses with the en-US number format, so "." is the decimal separator.
        /// </summary>
        public static float GetSingle(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, SingleParse);

        public static float? GetOptionalSingle(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, SingleParse);

        /// <summary>
        /// The default replaces only an absent or empty entry.
        /// </summary>
        public static float GetSingle(this IReadOnlyDictionary<string, string> headers, string key, float defaultValue) => headers.GetValue(key, defaultValue, SingleParse);

        // List components.
        public static float GetListSingle(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, SingleParse);
        public static float? GetOptionalListSingle(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, SingleParse);
        public static float GetListSingle(this IReadOnlyDictionary<string, string> headers, string key, int index, float defaultValue) => headers.GetListValue(key, index, defaultValue, SingleParse);

        /// <summary>
        /// Parses each stored element with SingleParse.
        /// </summary>
        public static C GetSingleCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<float>, new() => headers.GetCollection<float, C>(key, SingleParse);
        public static C GetOptionalSingleCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<float?>, new() => headers.GetOptionalCollection<float, C>(key, SingleParse);
        public static C GetSingleCollection<C>(this IReadOnlyDictionary<string, string> headers, string key, float defaultValue) where C : ICollection<float>, new() => headers.GetCollection<float, C>(key, defaultValue, SingleParse);
        public static List<float> GetSingleList<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<float, List<float>>(key, SingleParse);
        public static List<float?> GetOptionalSingleList(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<float, List<float?>>(key, SingleParse);
        public static List<float> GetSingleList<T>(this IReadOnlyDictionary<string, string> headers, string key, float defaultValue) => headers.GetCollection<float, List<float>>(key, defaultValue, SingleParse);

        /// <summary>
        /// Set of the distinct stored floats.
        /// </summary>
        public static HashSet<float> GetSingleSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<float, HashSet<float>>(key, SingleParse);
        public static HashSet<float?> GetOptionalSingleSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<float, HashSet<float?>>(key, SingleParse);
        public static HashSet<float> GetSingleSet(this IReadOnlyDictionary<string, string> headers, string key, float defaultValue) => headers.GetCollection<float, HashSet<float>>(key, defaultValue, SingleParse);

        #endregion
        #region Getters Double
        /// <summary>
        /// Parses with the en-US number format, exponent text included.
        /// </summary>
        public static double GetDouble(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetValue(key, DoubleParse);

        public static double? GetOptionalDouble(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalValue(key, DoubleParse);

        /// <summary>
        /// The default replaces only an absent or empty entry, not malformed text.
        /// </summary>
        public static double GetDouble(this IReadOnlyDictionary<string, string> headers, string key, double defaultValue) => headers.GetValue(key, defaultValue, DoubleParse);

        // List components.
        public static double GetListDouble(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetListValue(key, index, DoubleParse);
        public static double? GetOptionalListDouble(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptionalListValue(key, index, DoubleParse);
        public static double GetListDouble(this IReadOnlyDictionary<string, string> headers, string key, int index, double defaultValue) => headers.GetListValue(key, index, defaultValue, DoubleParse);

        /// <summary>
        /// Parses each stored element with DoubleParse.
        /// </summary>
        public static C GetDoubleCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<double>, new() => headers.GetCollection<double, C>(key, DoubleParse);
        public static C GetOptionalDoubleCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<double?>, new() => headers.GetOptionalCollection<double, C>(key, DoubleParse);
        public static C GetDoubleCollection<C>(this IReadOnlyDictionary<string, string> headers, string key, double defaultValue) where C : ICollection<double>, new() => headers.GetCollection<double, C>(key, defaultValue, DoubleParse);
        /// <summary>
        /// Returns the doubles in index order.
        /// </summary>
        public static List<double> GetDoubleList<T>(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<double, List<double>>(key, DoubleParse);
        public static List<double?> GetOptionalDoubleList(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<double, List<double?>>(key, DoubleParse);
        public static List<double> GetDoubleList<T>(this IReadOnlyDictionary<string, string> headers, string key, double defaultValue) => headers.GetCollection<double, List<double>>(key, defaultValue, DoubleParse);

        /// <summary>
        /// Set of the distinct stored doubles.
        /// </summary>
        public static HashSet<double> GetDoubleSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<double, HashSet<double>>(key, DoubleParse);
        public static HashSet<double?> GetOptionalDoubleSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<double, HashSet<double?>>(key, DoubleParse);
        public static HashSet<double> GetDoubleSet(this IReadOnlyDictionary<string, string> headers, string key, double defaultValue) => headers.GetCollection<double, HashSet<double>>(key, defaultValue, DoubleParse);
        #endregion

        #endregion
        #region IDictionary Strings
        #region Getters String
        /// <summary>
        /// This method will throw an exception if the key is not in the dictionary
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Get(this IDictionary<string, string> headers, string key) => headers[key];
        /// <summary>
        /// This methos will return null if the key is not in the dictionary
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetOptional(this IDictionary<string, string> headers, string key)
        {
            // Returns the stored text unchanged, including "", since no parsing is done. The
            // lookup is the same as in GetOptionalValue.
            if (headers.TryGetValue(key, out var result))
                return result;
            // Also null for a key stored with a null value.
            return null;
        }
        /// <summary>
        /// This method allows to set a default value if the key does not exists in the dictionary, avoids unnecessary exceptions and constantly checking if the key is there
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string Get(this IDictionary<string, string> headers, string key, string defaultValue)
        {
            // A present empty string is returned as is rather than replaced by defaultValue,
            // unlike GetValue<T> with a default.
            if (headers.TryGetValue(key, out var result))
                return result;
            return defaultValue;
        }
        /// <summary>
        /// Raw text of key[index]. Reading past the stored length throws KeyNotFoundException,
        /// because that entry does not exist.
        /// </summary>
        public static string GetListValue(this IDictionary<string, string> headers, string key, int index) => headers.Get(GetIndexedKey(key, index));
        /// <summary>
        /// Returns null for a missing element, so string gaps need no nullable wrapper.
        /// </summary>
        public static string GetOptionalListValue(this IDictionary<string, string> headers, string key, int index) => headers.GetOptional(GetIndexedKey(key, index));
        /// <summary>
        /// Gives defaultValue only for a missing element, while a stored "" stays "".
        /// </summary>
        public static string GetListValue(this IDictionary<string, string> headers, string key, int index, string defaultValue) => headers.Get(GetIndexedKey(key, index), defaultValue);
        /// <summary>
        /// Reads key.COUNT, then each key[i] as raw text, so tags.COUNT = "2", tags[0] = "a",
        /// tags[1] = "b" give "a", "b". It takes no parser argument, which makes it a distinct
        /// overload from the generic GetCollection&lt;T, C&gt;.
        /// </summary>
        public static C GetCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<string>, new()
        {
            // A missing length entry throws here before any element is read.
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                // Any missing element throws through the indexer in Get.
                collection.Add(headers.GetListValue(key, i));
            }
            return collection;
        }
        /// <summary>
        /// The element type stays string, so absent elements become null entries directly.
        /// </summary>
        public static C GetOptionalCollection<C>(this IDictionary<string, string> headers, string key) where C : ICollection<string>, new()
        {
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                collection.Add(headers.GetOptionalListValue(key, i));
            }
            return collection;
        }
        /// <summary>
        /// Missing elements become defaultValue, and stored empty strings stay empty.
        /// </summary>
        public static C GetCollection<C>(this IDictionary<string, string> headers, string key, string defaultValue) where C : ICollection<string>, new()
        {
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                collection.Add(headers.GetListValue(key, i, defaultValue));
            }
            return collection;
        }
        /// <summary>
        /// Returns the strings in index order, duplicates kept.
        /// </summary>
        public static List<string> GetList(this IDictionary<string, string> headers, string key) => headers.GetCollection<List<string>>(key);
        /// <summary>
        /// Gaps appear as null in their index position.
        /// </summary>
        public static List<string> GetOptionalList(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<List<string>>(key);
        /// <summary>
        /// Gaps are filled with defaultValue in their index position.
        /// </summary>
        public static List<string> GetList(this IDictionary<string, string> headers, string key, string defaultValue) => headers.GetCollection<List<string>>(key, defaultValue);

        /// <summary>
        /// HashSet&lt;string&gt; uses the default ordinal, case-sensitive equality, so "A" and "a"
        /// remain separate entries.
        /// </summary>
        public static HashSet<string> GetSet(this IDictionary<string, string> headers, string key) => headers.GetCollection<HashSet<string>>(key);
        /// <summary>
        /// All gaps collapse into one null entry.
        /// </summary>
        public static HashSet<string> GetOptionalSet(this IDictionary<string, string> headers, string key) => headers.GetOptionalCollection<HashSet<string>>(key);
        /// <summary>
        /// Gaps filled with defaultValue merge with a stored string of the same text.
        /// </summary>
        public static HashSet<string> GetSet(this IDictionary<string, string> headers, string key, string defaultValue) => headers.GetCollection<HashSet<string>>(key, defaultValue);
        #endregion
        #endregion
        #region IReadOnlyDictionary Strings
        #region Getters String
        /// <summary>
        /// This method will throw an exception if the key is not in the dictionary
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Get(this IReadOnlyDictionary<string, string> headers, string key) => headers[key];
        /// <summary>
        /// This methos will return null if the key is not in the dictionary
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetOptional(this IReadOnlyDictionary<string, string> headers, string key)
        {
            // Read-only twin of GetOptional, so a stored "" comes back as "".
            if (headers.TryGetValue(key, out var result))
                return result;
            // Also null when the stored value is null.
            return null;
        }
        /// <summary>
        /// This method allows to set a default value if the key does not exists in the dictionary, avoids unnecessary exceptions and constantly checking if the key is there
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string Get(this IReadOnlyDictionary<string, string> headers, string key, string defaultValue)
        {
            // Only a missing key yields defaultValue.
            if (headers.TryGetValue(key, out var result))
                return result;
            return defaultValue;
        }
        /// <summary>
        /// Indexer read of key[index], which throws when that element is absent.
        /// </summary>
        public static string GetListValue(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.Get(GetIndexedKey(key, index));
        /// <summary>
        /// Returns null when key[index] is absent.
        /// </summary>
        public static string GetOptionalListValue(this IReadOnlyDictionary<string, string> headers, string key, int index) => headers.GetOptional(GetIndexedKey(key, index));
        /// <summary>
        /// Returns defaultValue when key[index] is absent.
        /// </summary>
        public static string GetListValue(this IReadOnlyDictionary<string, string> headers, string key, int index, string defaultValue) => headers.Get(GetIndexedKey(key, index), defaultValue);
        /// <summary>
        /// Read-only version of the string collection reader: the length first, then each element
        /// in order.
        /// </summary>
        public static C GetCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<string>, new()
        {
            // A missing length entry throws before any element is read.
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                collection.Add(headers.GetListValue(key, i));
            }
            return collection;
        }
        /// <summary>
        /// Missing elements become null entries.
        /// </summary>
        public static C GetOptionalCollection<C>(this IReadOnlyDictionary<string, string> headers, string key) where C : ICollection<string>, new()
        {
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                collection.Add(headers.GetOptionalListValue(key, i));
            }
            return collection;
        }
        /// <summary>
        /// Missing elements become defaultValue.
        /// </summary>
        public static C GetCollection<C>(this IReadOnlyDictionary<string, string> headers, string key, string defaultValue) where C : ICollection<string>, new()
        {
            var count = headers.GetListCount(key);
            var collection = new C();
            for (var i = 0; i < count; i++)
            {
                collection.Add(headers.GetListValue(key, i, defaultValue));
            }
            return collection;
        }
        /// <summary>
        /// Returns the strings in index order.
        /// </summary>
        public static List<string> GetList(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<List<string>>(key);
        /// <summary>
        /// Gaps appear as null in place.
        /// </summary>
        public static List<string> GetOptionalList(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<List<string>>(key);
        /// <summary>
        /// Gaps appear as defaultValue in place.
        /// </summary>
        public static List<string> GetList(this IReadOnlyDictionary<string, string> headers, string key, string defaultValue) => headers.GetCollection<List<string>>(key, defaultValue);

        /// <summary>
        /// Case-sensitive set of the stored strings.
        /// </summary>
        public static HashSet<string> GetSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetCollection<HashSet<string>>(key);
        /// <summary>
        /// At most one null, however many gaps there are.
        /// </summary>
        public static HashSet<string> GetOptionalSet(this IReadOnlyDictionary<string, string> headers, string key) => headers.GetOptionalCollection<HashSet<string>>(key);
        /// <summary>
        /// Set with gaps filled by defaultValue, so the default appears at most once.
        /// </summary>
        public static HashSet<string> GetSet(this IReadOnlyDictionary<string, string> headers, string key, string defaultValue) => headers.GetCollection<HashSet<string>>(key, defaultValue);
        #endregion
        #endregion
    }
}
