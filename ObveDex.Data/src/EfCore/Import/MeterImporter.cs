using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Model;
using ObveDex.Data.Entities.Sites.Components;
using CsvHelper.Configuration;
using CsvHelper;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace ObveDex.Data.EfCore.Import
{
    /// <summary>
    /// Meter Service description data that is read in from a file (usually json)
    /// </summary>
    class JsonMeterForm
    {
        public long Id { get; set; }

        public List<JsonServiceDescription> Services { get; set; }
    }

    /// <summary>
    /// Service description Holder for read in.
    /// </summary>
    class JsonServiceDescription
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public List<string> Definitions { get; set; }
    }

    /// <summary>
    /// Implementation for Data read in for Meter Import.
    /// </summary>
    public class MeterImportData : ManufacturedEntityImportData
    {
        /// <summary>
        /// The unqiue catalog number for this meter
        /// </summary>
        public string CatalogNumber { get; set; }

        /// <summary>
        /// The meter form for this meter.
        /// </summary>
        public int MeterForm { get; set; }


        /// <summary>
        /// May not be used, but the multiplier to use for indirect usages.
        /// </summary>
        public double Kt { get; set; }


        /// <summary>
        /// Is the Meter supposed to consider the Transformer rates?
        /// </summary>
        public bool IsTransformerRated { get; set; }

        /// <summary>
        /// Voltage of the meter.
        /// </summary>
        public float Voltage { get; set; }

        /// <summary>
        /// Meter Class (default should be 200, but it's programmable!) for this Meter.
        /// </summary>
        public int Class { get; set; }

        /// <summary>
        /// Demand period of the meter.
        /// </summary>
        public int DemandPeriod { get; set; }

        /// <summary>
        /// The model number of the meter.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// The Standards Body for this meter 
        /// </summary>
        public int Standard { get; set; }

        /// <summary>
        /// The frequency of this meter (Cycles)
        /// </summary>
        public double Frequency { get; set; }


        /// <summary>
        /// The accuracy class label (string form)
        /// </summary>
        public string AccuracyClassLabel { get; set; }

    }

    /// <summary>
    /// Basic Implementation for file importing using CsvHelper for the Meter Entity.
    /// </summary>
    public class TordeniaMeterEntityImporter : TordeniaManufaturedEntityImporter<Meter, MeterImportData>
    {

        /// <summary>
        /// This is replaced on each conversion and emptied by Build.
        /// </summary>
        List<MeterVersion.Builder> Builders = new List<MeterVersion.Builder >();



        /// <summary>
        /// Convert import data to data entities 
        /// </summary>
        /// <param name="data"></param>
        /// <exception cref="Exception"></exception>
        public override List<Meter> ConvertImportToData(List<MeterImportData> data)
        {
            // Create new list just to be clean.
            Builders = new List<MeterVersion.Builder>();

            // Stash the given data for future confirmation
            EntitiesToImport = new List<Meter>();
            RawImportData = data.Select(c => { return (EntityImportData)c; }).ToList();


            List<Meter> meters = new List<Meter>();
            // Main Pass to convert data.
            int count = 0;
            foreach (var point in data)
            {
                count++;

                // Check for data validity first
                TordeniaMeterEntityImporter.MeterImportError error = CheckRowValidity(point);

                if (error.HasError)
                {
                    // The line number is reported the same way as for CTs: the first data row is
                    // row 2.
                    throw new Exception($"The following columns on row {count + 1} (Including the Header) were invalid: {error.ErrorString}");
                }


                // Check for duplicate entities
                if (!Context.Meters.Any(c => c.LatestVersion.CatalogNumber == point.CatalogNumber) && !Builders.Exists(c => c.CatalogNumber == point.CatalogNumber))
                {

                    //Create meter outline
                    Meter.Builder meterb = new Meter.Builder();

                    meterb.IsEnabled = true;



                    // Handle Foreign Key Lookup from context
                    if (cmpManufToAdd.Exists(c => c.Name == point.Manufacturer_Name))
                    {
                        meterb.Manufacturer = cmpManufToAdd.First(c => c.Name == point.Manufacturer_Name);
                    }
                    else if (Context.ComponentManufacturers.Any(c => c.Name == point.Manufacturer_Name))
                    {
                        meterb.Manufacturer = Context.ComponentManufacturers.FirstOrDefault(c => c.Name == point.Manufacturer_Name);
                    }


                    // Create meter Version
                    Meter meter = meterb.Build();
                    var meterV = meter.NewVersion(true);

                    // Nullable To allow for defaults if Not Found.
                    meterV.AccuracyClass = Context.MeterAccuracyClasses.FirstOrDefault(c => c.Label == point.AccuracyClassLabel);
                    // An unknown accuracy label falls back to the first meter accuracy class. This
                    // throws if the table is empty.
                    meterV.AccuracyClass = meterV.AccuracyClass == null ? Context.MeterAccuracyClasses.First() : meterV.AccuracyClass;


                    // Apply Remaining Properties.
                    meterV.CatalogNumber = point.CatalogNumber;
                    meterV.Class = point.Class;
                    meterV.Created = DateTime.Now;
                    // The CSV gives the demand period in whole minutes. For example, 15 becomes
                    // 00:15:00.
                    meterV.DemandPeriod = TimeSpan.FromMinutes(point.DemandPeriod);
                    meterV.Frequency = point.Frequency;
                    meterV.IsTransformerRated = point.IsTransformerRated;
                    meterV.Kt = point.Kt;
                    // The form id is checked only to be positive. An id with no matching row
                    // leaves MeterForm null.
                    meterV.MeterForm = Context.MeterForms.FirstOrDefault(c => c.Id == point.MeterForm);
                    meterV.Model = point.Model;
                    // The integer is cast straight to the enum. An undefined value is not
                    // rejected.
                    meterV.Standard = (StandardsBody)point.Standard;
                    meterV.Voltage = point.Voltage;

                    Builders.Add(meterV);

                    meters.Add(meter);
                }
            }
            EntitiesToImport = meters;

            return meters;
        }

        /// <summary>
        /// A row is invalid when the manufacturer is missing, the form id or Kt is zero or less, or
        /// the model has more than 16 characters.
        /// </summary>
        private MeterImportError CheckRowValidity(MeterImportData point)
        {
            return new MeterImportError()
            {
                MissingManuf = string.IsNullOrEmpty(point.Manufacturer_Name),
                Missingform = point.MeterForm <= 0,
                MissingKt = point.Kt <= 0,
                ModelTooLong = !string.IsNullOrEmpty(point.Model) && point.Model.Length > 16
            };
        }

        /// <summary>
        /// Basic Constructor
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="importer"></param>
        public TordeniaMeterEntityImporter(TordeniaDbContext cntx, ITordeniaFileImporter<MeterImportData> importer)
        {
            FileImporter = importer;
            Context = cntx;
        }


        /// <summary>
        /// Complete the build of all new meter versions
        /// </summary>
        public override void Build()
        {
            foreach (var builder in Builders)
            {
               
                builder.Build();
            }

            // The builders are cleared so a repeated Build does not build the versions again.
            Builders.Clear();
        }

        /// <summary>
        /// Clean up any residual data.
        /// </summary>
        public override void Dispose()
        {
        }


        /// <summary>
        /// Meter Importer Error
        /// </summary>
        public class MeterImportError
        {
            public bool HasError { get { return MissingManuf || Missingform || MissingKt || ModelTooLong; } }

            /// <summary>
            /// Is the missing error for manuf?
            /// </summary>
            public bool MissingManuf { get; set; }


            /// <summary>
            /// Is the missing error for form?
            /// </summary>
            public bool Missingform { get; set; }


            /// <summary>
            /// Is the missing error for KT?
            /// </summary>
            public bool MissingKt { get; set; }


            /// <summary>
            /// Is the error for a Model that is too long?
            /// </summary>
            public bool ModelTooLong { get; set; }

            /// <summary>
            /// Get the error as a string 
            /// </summary>
            public string ErrorString
            {
                get
                {
                    string str = "";
                    if (MissingManuf)
                    {
                        str += $"Manufacturer_Name ";
                    }
                    if (Missingform)
                    {
                        str += $"MeterForm ";
                    }
                    if (MissingKt)
                    {
                        str += $"Kt ";
                    }
                    if (ModelTooLong)
                    {
                        str += $"Model (exceeds 16 character limit)";
                    }
                    return str;
                }
            }
        }

    }
}
