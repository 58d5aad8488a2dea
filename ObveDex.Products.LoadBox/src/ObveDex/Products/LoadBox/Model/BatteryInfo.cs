/*
 * Settable battery identity record implementing IBatteryInfo: manufacturer, date, model, type,
 * serial and design ratings, stored without validation.
 */
using System;


namespace ObveDex.Products.LoadBox.Model
{
    public class BatteryInfo : IBatteryInfo
    {
        public string? MfgName { get; set; }
        public DateTime MfgDate { get; set; }
        public string? Model { get; set; }
        public string? Type { get; set; }
        public string? Serial { get; set; }
        public double DesignVoltage { get; set; }
        public double DesignCapacity { get; set; }
    }
}
