/*
 * Mutable battery reading snapshot implementing IBatteryStatus; every value is a plain
 * auto-property, so units and ranges depend on the code that fills it.
 */
using System;


namespace ObveDex.Products.LoadBox.Model
{
    public class BatteryStatus : IBatteryStatus
    {
        public double ChargePercent { get; set; }
        public double ErrorMargin { get; set; }
        public double Temperature { get; set; }
        public double Voltage { get; set; }
        public double Current { get; set; }
        public double CurrentAverage { get; set; }
        /// <summary>
        /// The TimeSpan values default to zero when unset, which reads the same as a reported zero
        /// estimate.
        /// </summary>
        public TimeSpan TimeToEmpty { get; set; }
        public TimeSpan AverageTimeToEmpty { get; set; }
        public TimeSpan AverageTimeToFull { get; set; }
        public double RemainingCharge { get; set; }
        public double TotalCapacity { get; set; }
    }
}
