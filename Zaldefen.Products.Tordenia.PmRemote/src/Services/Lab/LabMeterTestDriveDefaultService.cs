/*
 * Provides default meter test drive settings loaded from a CSV file in the app data folder. On
 * first access it copies the embedded DriveSettings.csv out if the file is missing, then parses it
 * with CsvHelper. The parsed list is cached, so later changes to FileLocation or CsvDelimiter take
 * effect only before the first successful read.
 */
using CsvHelper;
using CsvHelper.Configuration;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using ObveDex.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Lab;

public static class LabMeterTestDriveDefaultService
{
	private const bool READ_FROM_FILE = true;

	public const string DEFAULT_CSV_RESOURCE_NAME = @"Zaldefen.Products.Tordenia.PmRemote.Resources.DriveSettings.csv";

	public static string FileLocation { get; set; } = @"Configs/DriveSettings.csv";
	public static string CsvDelimiter { get; set; } = ",";

    private static List<MeterTestDriveData> _csv_data;
    public static List<MeterTestDriveData> MeterTestDriveData
    {
        get
        {
            var assembly = Assembly.GetExecutingAssembly();

            if (_csv_data == null)
            {
                FileInfo file = new FileInfo(Path.Combine(AppDataRetrievalService.GetAppDataFilePath(), FileLocation));
                // Creates the Configs directory so that File.Create below can succeed on a first
                // run.
                if (!file.Directory.Exists)
                {
                    file.Directory.Create();
                }

                // An existing file is never overwritten, so edits made on disk survive restarts.
                if (!file.Exists)
                {
                    using Stream? resourceStream = assembly.GetManifestResourceStream(DEFAULT_CSV_RESOURCE_NAME);
                    if (resourceStream == null)
                    {
                        System.Console.WriteLine("Resource not found.");
                        // Returns null without caching, so the next access tries again.
                        return null;
                    }

                    using FileStream fileStream = File.Create(file.FullName);
                    resourceStream.CopyTo(fileStream);
                }

                using var stream = new FileStream(file.FullName, FileMode.Open);
                using var reader = new StreamReader(stream);
                // Invariant culture keeps number parsing independent of the machine's regional
                // settings, and only the delimiter is configurable.
                using var csv = new CsvReader(reader, new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    Delimiter = CsvDelimiter,
                });

                _csv_data = csv.GetRecords<MeterTestDriveData>().ToList();
            }
            return _csv_data;
        }
    }

}
