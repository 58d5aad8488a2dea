/*
 * Maps a settings object's public properties to and from a flat XML list of Key/Value items,
 * converting values with en-US number formatting. Both directions first call BuildMapping, which
 * reflects over the object's runtime type once and caches one XmlPropertyMapper per element name
 * in a static, lock-guarded dictionary. Deserialize fills an existing or new instance from the
 * items it finds. Serialize writes every mapped property under
 * ConfigurationSettings/UserPreferences.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com;

internal class PowerMasterConfigXmlSerializer
{
    /// <summary>
    /// Fixed en-US culture, so decimals are written and parsed with a dot whatever the machine's
    /// culture is; for example 2.5 is written as "2.5".
    /// </summary>
    private static readonly IFormatProvider FormatProvider = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag("en-US");
    /// <summary>
    /// Shared by all instances and keyed by runtime type, so every access goes through the lock in
    /// BuildMapping.
    /// </summary>
    private static readonly Dictionary<Type, Dictionary<string, XmlPropertyMapper>> mapperCache = new();

    public S Deserialize<S, T>(Stream streamData) where T : S, new() => Deserialize<S>(streamData, new T());

    public T Deserialize<T>(Stream streamData) where T : new() => Deserialize(streamData, new T());

    /// <summary>
    /// Mutates and returns the same instance it is given, so properties with no matching Item keep
    /// their current values. The mapping comes from extant's runtime type, so properties of a
    /// derived type are filled too.
    /// </summary>
    public T Deserialize<T>(Stream streamData, T extant)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(streamData);

        XmlElement? root = doc.DocumentElement;

        var mapper = BuildMapping(extant.GetType());

        // GetElementsByTagName matches Item elements at any depth under the root, not only under
        // UserPreferences. Each Item needs Key and Value children.
        foreach (XmlNode n in root.GetElementsByTagName("Item"))
        {
            string key = n.SelectSingleNode("Key").InnerText;

            // Keys with no matching property are skipped rather than treated as errors.
            if (mapper.TryGetValue(key, out var xpm))
            {
                xpm.FromXmlString(extant, n.SelectSingleNode("Value").InnerText);
            }
        }

        return extant;
    }

    public void Serialize(Stream streamData, object obj)
    {
        var mapper = BuildMapping(obj.GetType());

        XmlDocument doc = new XmlDocument();
        doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));

        XmlElement cfg = doc.CreateElement("ConfigurationSettings");
        doc.AppendChild(cfg);

        XmlElement usrPref = doc.CreateElement("UserPreferences");
        cfg.AppendChild(usrPref);

        // Every mapped property is written, each as Item containing Key then Value, in the
        // dictionary's enumeration order.
        foreach (var xpm in mapper.Values)
        {
            XmlElement Item = doc.CreateElement("Item");
            XmlElement Key = doc.CreateElement("Key");
            XmlElement val = doc.CreateElement("Value");

            Key.AppendChild(doc.CreateTextNode(xpm.ElementName));
            val.AppendChild(doc.CreateTextNode(xpm.ToXmlString(obj)));

            Item.AppendChild(Key);
            Item.AppendChild(val);
            usrPref.AppendChild(Item);
        }

        doc.Save(streamData);
    }

    /// <summary>
    /// Builds the name-to-mapper table once per type and returns the cached table on later calls.
    /// </summary>
    private static Dictionary<string, XmlPropertyMapper> BuildMapping(Type t)
    {
        lock (mapperCache)
        {
            if (!mapperCache.TryGetValue(t, out var d))
            {
                d = new Dictionary<string, XmlPropertyMapper>();
                foreach (var info in t.GetProperties())
                {
                    // Properties marked XmlIgnore are neither read nor written.
                    if (info.GetCustomAttribute<XmlIgnoreAttribute>() != null)
                    {
                        // Needs to be ignored
                        continue;
                    }
                    var mapper = new XmlPropertyMapper(info);
                    // Indexer assignment, so if two properties share an element name the later one
                    // replaces the earlier.
                    d[mapper.ElementName] = mapper;
                }
                mapperCache[t] = d;
            }
            return d;
        }
    }

    /// <summary>
    /// Holds the element name and a pair of converter delegates for one property. The converters
    /// are chosen once, from the property type, when the mapper is built.
    /// </summary>
    private class XmlPropertyMapper
    {
        public string ElementName { get; }

        public Action<object, string> FromXmlString { get; }

        public Func<object, string?> ToXmlString { get; }

        public XmlPropertyMapper(PropertyInfo property)
        {
            var elementInfo = property.GetCustomAttribute<XmlElementAttribute>();
            // An XmlElement attribute with a non-blank ElementName overrides the property name as
            // the Key text.
            if (elementInfo != null && !string.IsNullOrWhiteSpace(elementInfo.ElementName))
            {
                ElementName = elementInfo.ElementName;
            }
            else
            {
                ElementName = property.Name;
            }

            // Bools are written in upper case, so true becomes "TRUE"; bool.Parse ignores case, so
            // that text reads back as true.
            if (property.PropertyType == typeof(bool))
            {
                FromXmlString = (obj, x) => property.SetValue(obj, bool.Parse(x));
                ToXmlString = (obj) => {
                    var val = property.GetValue(obj);
                    return val.ToString()?.ToUpper();
                };
            }
            else if (property.PropertyType == typeof(int?)) //Convert to nullable int
            {
                // For the nullable number types, blank or whitespace text becomes null, and any
                // other text is parsed with the en-US culture.
                FromXmlString = (obj, x) => property.SetValue(obj, string.IsNullOrWhiteSpace(x) ? null : int.Parse(x, FormatProvider));
                ToXmlString = (obj) => (property.GetValue(obj) as int?)?.ToString(FormatProvider);
            }
            else if (property.PropertyType == typeof(long?)) //Convert to nullable long
            {
                FromXmlString = (obj, x) => property.SetValue(obj, string.IsNullOrWhiteSpace(x) ? null : long.Parse(x, FormatProvider));
                ToXmlString = (obj) => (property.GetValue(obj) as long?)?.ToString(FormatProvider);
            }
            else if (property.PropertyType == typeof(double?)) //Convert to nullable double
            {
                FromXmlString = (obj, x) => property.SetValue(obj, string.IsNullOrWhiteSpace(x) ? null : double.Parse(x, FormatProvider));
                ToXmlString = (obj) => (property.GetValue(obj) as double?)?.ToString(FormatProvider);
            }
            else if (typeof(IFormattable).IsAssignableFrom(property.PropertyType))
            {
                FromXmlString = (obj, x) => property.SetValue(obj, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, x) : Convert.ChangeType(x, property.PropertyType, FormatProvider));
                ToXmlString = (obj) => (property.GetValue(obj) as IFormattable)?.ToString("G", FormatProvider);
            }
            else
            {
                FromXmlString = (obj, x) => property.SetValue(obj, Nullable.GetUnderlyingType(property.PropertyType) is Type u ? (string.IsNullOrWhiteSpace(x) ? null : Convert.ChangeType(x, u)) : Convert.ChangeType(x, property.PropertyType));
                ToXmlString = (obj) => property.GetValue(obj)?.ToString();
            }

            // Read-only properties are still written, but their stored value is not read back.
            if (!property.CanWrite)
            {
                FromXmlString = (obj, x) => { };
            }
        }
    }
}
