/*
 * Stores which meter, service type and test setup were chosen and round-trips them as JSON with
 * System.Text.Json, using the property names as keys; Parse throws on malformed text.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Lab
{
    public class LabSetupSetting
    {
        public long Meter { get; set; }
        public string ServiceType { get; set; }
        public long TestSetup { get; set; }


        public static LabSetupSetting Parse(string toParse)
        {
            return System.Text.Json.JsonSerializer.Deserialize<LabSetupSetting>(toParse);
        }

        public static string Serilize(LabSetupSetting toSerialize)
        {
            return System.Text.Json.JsonSerializer.Serialize(toSerialize);
        }
    }

}
