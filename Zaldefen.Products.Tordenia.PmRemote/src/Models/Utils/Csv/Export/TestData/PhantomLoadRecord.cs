/*
 * A phantom load test row: the meter test columns plus the test's place in its group and its
 * drive settings.
 */
using System;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class PhantomLoadRecord : MeterTestRecord
{
    [Index(73), JsonProperty]
    public long TestGroupId { get; set; }

    [Index(74), JsonProperty]
    public int TestIndex { get; set; }

    [Index(75), JsonProperty]
    public string? Label { get; set; }

    [Index(76), JsonProperty]
    public string? Phases { get; set; }

    [Index(77), JsonProperty]
    public double DriveVoltage { get; set; }

    [Index(78), JsonProperty]
    public double DriveCurrent { get; set; }

    [Index(79), JsonProperty]
    public double DrivePowerFactor { get; set; }

    [Index(80), JsonProperty]
    public string? PfLeadLag { get; set; }

    [Index(81), JsonProperty]
    public string? DriveRotation { get; set; }

    [Index(82), JsonProperty]
    public string? DriveDeliverOrRecieve { get; set; }
}
