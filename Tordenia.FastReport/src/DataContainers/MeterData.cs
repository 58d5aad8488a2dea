/*
 * Holds the meter identity fields shown in a report summary. It is built either from a stored
 * meter version or from just a form string and a Kt value. DecimalPlaces defaults to 3.
 */
using ObveDex.Data.Entities.Sites.Components;

namespace Tordenia.FastReport.ReportData.DataContainers;

public class MeterData {
    /// <summary>
    /// Used for Filling in the Summary Portions for the Reports
    /// </summary>
    /// <param name="meter"></param>
    /// <param name="serialNumber"></param>
    /// <param name="customerNumber"></param>
    public MeterData(MeterVersion meter, string serialNumber = "", string customerNumber = "") {
        // With a null meter nothing is assigned, including the passed serial and customer numbers,
        // so every string stays null and Kt stays 0.
        if (meter != null) {
            // Follows MeterForm, Component.Manufacturer and AccuracyClass without null checks, so
            // each must be present.
            MeterForm = meter.MeterForm.Id.ToString();
            Manufacturer = meter.Component.Manufacturer.Name;
            ModelNumber = meter.Model;
            CustomerNumber = customerNumber;
            CatalogNumber = meter.CatalogNumber;
            Kt = meter.Kt;
            AccuracyClass = meter.AccuracyClass.Label;
            SerialNumber = serialNumber;
        }
    }

    /// <summary>
    /// Manufacturer, ModelNumber, CatalogNumber and AccuracyClass are left null here.
    /// </summary>
    public MeterData(string meterForm, double kt, string serialNumber = "", string customerNumber = "") {
        MeterForm = meterForm;
        Kt = kt;
        SerialNumber = serialNumber;
        CustomerNumber = customerNumber;
    }

    public string MeterForm { get; set; }
    public string Manufacturer { get; set; }
    public string ModelNumber { get; set; }
    public string CustomerNumber { get; set; }
    public string CatalogNumber { get; set; }
    public double Kt { get; set; }
    public string SerialNumber { get; set; }
    public string AccuracyClass { get; set; }
    public int DecimalPlaces { get; set; } = 3;
}
