/*
 * Declares the fields that report data types derived from Base_ReportData share, such as site,
 * technicians, test date and logo. It also declares a meter-test type that adds meter, mode, pulse
 * and timing values.
 */
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData
{

    public class Base_ReportData
    {
        /// <summary>
        /// This is protected so derived types format dates the same way; hh and tt give a 12-hour
        /// clock with an AM/PM designator.
        /// </summary>
        protected const string DATE_TIME_FORMAT = "MM/dd/yyyy hh:mm tt";
        public byte[] CustomerLogo { get; set; }
        /// <summary>
        /// Defaults to 3, and BasicTestData_ReportData reads it when rounding PercentRegistration.
        /// </summary>
        public int DecimalPlaces { get; set; } = 3;
        public DataContainers.SiteData SiteData { get; set; }
        public double PercentRegistration { get; set; }
        public string TestDate { get; set; }
        public string Comment { get; set; }
        public string Tech1 { get; set; }
        public string Tech2 { get; set; }
        public string SystemID { get; set; }
    }

    public class Meter_Test : Base_ReportData
    {
        public DataContainers.MeterData MeterData { get; set; }
        private string Meter_SerialNumber { get; set; }
        public string Mode { get; set; }

        public double PulsesActual { get; set; }
        public double PulsesExpected { get; set; }
        public string TestTime { get; set; }
    }
}
