/*
 * One exported CSV/JSON row of any test: test identity, analyzer, site, address, technicians and
 * service labels (columns 0-18, the same layout as the first columns of SiteVisitRecord), as filled
 * by BasicTestExporter. The test-type records derive from it and add their columns from 19 on.
 */
using System;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class BasicTestRecord
{
    [Index(0), JsonProperty]
    public long TestId { get; set; }

    [Index(1), JsonProperty]
    public DateTimeOffset TestDate { get; set; }

    [Index(2), JsonProperty]
    public string? SiteId { get; set; }

    [Index(3), JsonProperty]
    public string? AnalyzerSerial { get; set; }

    [Index(4), JsonProperty]
    public DateTimeOffset AnalyzerCalibrationDate { get; set; }

    [Index(5), JsonProperty]
    public string? AccountNumber { get; set; }

    [Index(6), JsonProperty]
    public string? Customer { get; set; }

    [Index(7), JsonProperty]
    public string? AddressLine1 { get; set; }

    [Index(8), JsonProperty]
    public string? AddressLine2 { get; set; }

    [Index(9), JsonProperty]
    public string? City { get; set; }

    [Index(10), JsonProperty]
    public string? State { get; set; }

    [Index(11), JsonProperty]
    public string? Zip { get; set; }

    [Index(12), JsonProperty]
    public string? Country { get; set; }

    [Index(13), JsonProperty]
    public string? Technician1 { get; set; }

    [Index(14), JsonProperty]
    public string? Technician2 { get; set; }

    [Index(15), JsonProperty]
    public string? Comment { get; set; }

    [Index(16), JsonProperty]
    public string? MeterForm { get; set; }

    [Index(17), JsonProperty]
    public string? ServiceType { get; set; }

    [Index(18), JsonProperty]
    public string? Service { get; set; }
}
