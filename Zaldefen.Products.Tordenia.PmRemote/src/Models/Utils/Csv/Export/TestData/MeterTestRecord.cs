/*
 * The meter test columns MeterTestExporter fills after the basic columns: meter identity, result,
 * pulses and the per-phase and system readings (columns 19 on, in SiteVisitRecord's order).
 */
using System;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class MeterTestRecord : BasicTestRecord
{
    [Index(19), JsonProperty]
    public string? MeterManufacturer { get; set; }

    [Index(20), JsonProperty]
    public string? MeterModel { get; set; }

    [Index(21), JsonProperty]
    public double? MeterKt { get; set; }

    [Index(22), JsonProperty]
    public string? MeterSerial { get; set; }

    [Index(23), JsonProperty]
    public double? PercentRegistration { get; set; }

    [Index(24), JsonProperty]
    public bool Passed { get; set; }

    [Index(25), JsonProperty]
    public DateTimeOffset Finished { get; set; }

    [Index(26), JsonProperty]
    public TimeSpan Duration { get; set; }

    [Index(27), JsonProperty]
    public TimeSpan TestTime { get; set; }

    [Index(28), JsonProperty]
    public string? EnergyMode { get; set; }

    [Index(29), JsonProperty]
    public double? PulsesActual { get; set; }

    [Index(30), JsonProperty]
    public double? PulsesExpected { get; set; }

    [Index(31), JsonProperty]
    public double? TestKt { get; set; }

    [Index(32), JsonProperty]
    public double? VaRms { get; set; }

    [Index(33), JsonProperty]
    public double? VbRms { get; set; }

    [Index(34), JsonProperty]
    public double? VcRms { get; set; }

    [Index(35), JsonProperty]
    public double? VaPhase { get; set; }

    [Index(36), JsonProperty]
    public double? VbPhase { get; set; }

    [Index(37), JsonProperty]
    public double? VcPhase { get; set; }

    [Index(38), JsonProperty]
    public double? Vn { get; set; }

    [Index(39), JsonProperty]
    public double? VSys { get; set; }

    [Index(40), JsonProperty]
    public double? IaRms { get; set; }

    [Index(41), JsonProperty]
    public double? IbRms { get; set; }

    [Index(42), JsonProperty]
    public double? IcRms { get; set; }

    [Index(43), JsonProperty]
    public double? IaPhase { get; set; }

    [Index(44), JsonProperty]
    public double? IbPhase { get; set; }

    [Index(45), JsonProperty]
    public double? IcPhase { get; set; }

    [Index(46), JsonProperty]
    public double? In { get; set; }

    [Index(47), JsonProperty]
    public double? ISys { get; set; }

    [Index(48), JsonProperty]
    public double? PFa { get; set; }

    [Index(49), JsonProperty]
    public double? PFb { get; set; }

    [Index(50), JsonProperty]
    public double? PFc { get; set; }

    [Index(51), JsonProperty]
    public double? PFSys { get; set; }

    [Index(52), JsonProperty]
    public double? Wa { get; set; }

    [Index(53), JsonProperty]
    public double? Wb { get; set; }

    [Index(54), JsonProperty]
    public double? Wc { get; set; }

    [Index(55), JsonProperty]
    public double? WSys { get; set; }

    [Index(56), JsonProperty]
    public double? VAa { get; set; }

    [Index(57), JsonProperty]
    public double? VAb { get; set; }

    [Index(58), JsonProperty]
    public double? VAc { get; set; }

    [Index(59), JsonProperty]
    public double? VASys { get; set; }

    [Index(60), JsonProperty]
    public double? VARa { get; set; }

    [Index(61), JsonProperty]
    public double? VARb { get; set; }

    [Index(62), JsonProperty]
    public double? VARc { get; set; }

    [Index(63), JsonProperty]
    public double? VARSys { get; set; }

    [Index(64), JsonProperty]
    public double? VThda { get; set; }

    [Index(65), JsonProperty]
    public double? VThdb { get; set; }

    [Index(66), JsonProperty]
    public double? VThdc { get; set; }

    [Index(67), JsonProperty]
    public double? IThda { get; set; }

    [Index(68), JsonProperty]
    public double? IThdb { get; set; }

    [Index(69), JsonProperty]
    public double? IThdc { get; set; }

    [Index(70), JsonProperty]
    public double? FrequencyA { get; set; }

    [Index(71), JsonProperty]
    public double? FrequencyB { get; set; }

    [Index(72), JsonProperty]
    public double? FrequencyC { get; set; }
}
