/*
 * Serializes an object to a JSON string with the default System.Text.Json settings.
 */
using System.Text.Json;

namespace ObveDex.Data.MsSql.Services
{
    public class TordeniaJsonFormatter : IDataFormatter
    {
        public string Format(object toFormat)
        {
            // The argument is typed object, so the serializer writes the public properties of the
            // runtime type.
            return JsonSerializer.Serialize(toFormat);
        }
    }
}
