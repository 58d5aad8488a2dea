using System.IO;

namespace Tordenia.LegacyCommission.Serial
{
    /// <summary>
    /// Reads the bootloader configuration menu text into settings. Any field that is not found
    /// keeps its default.
    /// </summary>
    public class EDBG_Device_Status
    {
        /// <summary>
        /// Parses the Given text, found on the EDBG Bootme board...
        /// </summary>
        public static EDBG_Device_Status Parse(string toParse)
        {
            var toReturn = new EDBG_Device_Status();

            using (StringReader reader = new StringReader(toParse))
            {
                var toCheckFor = reader.ReadLine();

                while (!toCheckFor.Contains("0) Set MAC address"))
                {
                    toCheckFor = reader.ReadLine();
                }

                var IP_Raw = reader.ReadLine();
                toReturn.IP_Address = IP_Raw.Replace("1) IP address:", "").Trim();

                var subnet_Raw = reader.ReadLine();
                toReturn.Subnet_Mask = subnet_Raw.Replace("2) Subnet mask:", "").Trim();

                var delay_Raw = reader.ReadLine();
                var delay_Raw_stripped = delay_Raw.Replace("3) Boot delay:", "").Replace("seconds", "").Trim();
                int delay = 0;
                // If the delay text is not a number, Boot_Delay stays at 3.
                if (int.TryParse(delay_Raw_stripped, out delay))
                {
                    toReturn.Boot_Delay = delay;
                }

                var dhcp_raw = reader.ReadLine();
                toReturn.DHCP_Enabled = dhcp_raw.Contains("Enabled");

                while (!toCheckFor.Contains("C) Copy main image to flash"))
                {
                    toCheckFor = reader.ReadLine();
                }

                // The flash flag is true only when the option line contains the upper-case word
                // TRUE.
                toReturn.Download_Image_To_Flash = toCheckFor.Contains("TRUE");
            }

            return toReturn;
        }
        /// <summary>
        /// Any parse failure, including text with the menu cut off, returns false with a null
        /// result.
        /// </summary>
        public static bool TryParse(string toParse, out EDBG_Device_Status toOutput)
        {
            try
            {
                toOutput = EDBG_Device_Status.Parse(toParse);
                return true;
            }
            catch
            {
                toOutput = null;
                return false;
            }
        }


        public bool DHCP_Enabled { get; set; }

        public string IP_Address { get; set; } = "DEFAULT";
        public string Subnet_Mask { get; set; } = "DEFAULT";
        public int Boot_Delay { get; set; } = 3;
        public bool Download_Image_To_Flash { get; set; }



        public override string ToString()
        {
            string toReturn = "";

            using(StringWriter writer = new StringWriter())
            {
                writer.WriteLine($"DHCP : {this.DHCP_Enabled}");
                writer.WriteLine("IP Address : " + IP_Address);
                writer.WriteLine("Subnet Mask : " + this.Subnet_Mask);
                writer.WriteLine($"Boot Delay : {this.Boot_Delay}");
                writer.WriteLine($"Save to Flash : {this.Download_Image_To_Flash}");

                toReturn = writer.ToString();
            }

            return toReturn;
        }
    }
}
