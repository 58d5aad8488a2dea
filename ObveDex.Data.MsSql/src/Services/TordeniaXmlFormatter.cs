/*
 * Serializes an object to an XML string with XmlSerializer, writing into a memory stream and
 * decoding the bytes as UTF-8.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ObveDex.Data.MsSql.Services
{
    public class TordeniaXmlFormatter : IDataFormatter
    {
        public string Format(object toFormat)
        {
            string toReturn = "";

            // The serializer is built for the runtime type, so a null argument throws
            // NullReferenceException and the type must be one XmlSerializer can handle.
            XmlSerializer xmlSerializer = new XmlSerializer(toFormat.GetType());

            using (var ms = new MemoryStream())
            {
                xmlSerializer.Serialize(ms, toFormat);
                toReturn = Encoding.UTF8.GetString(ms.ToArray());
            }

            return toReturn;
        }
    }
}
