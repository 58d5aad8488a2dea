using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Model;
using ObveDex.Data.Entities.Sites.Components;
using CsvHelper.Configuration;
using CsvHelper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace ObveDex.Data.EfCore.Import
{
    /// <summary>
    /// Basic Implemenation for Current Transformer importing
    /// </summary>
    public class CurrentTransformerImportData : ManufacturedEntityImportData
    {
        public CurrentTransformerImportData() { }
        /// <summary>
        /// CT CatalogNumber
        /// </summary>
        public string CT_CatalogNumber { get; set; }
        /// <summary>
        /// CT Rating Factor
        /// </summary>
        public float RatingFactor { get; set; }
        /// <summary>
        /// Model
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// Standards (Should Be a number that represents the standard, conversion decimal to enum happens in the data importer)
        /// </summary>
        public float Standard { get; set; }
        /// <summary>
        /// Frequency of thie CT
        /// </summary>
        public float Frequency { get; set; }

        /// <summary>
        /// Accuracy Class Label
        /// </summary>
        public string AccuracyClassLabel { get; set; }
        /// <summary>
        /// Burden Class Label
        /// </summary>
        public string BurdenClassLabel { get; set; }

        /// <summary>
        /// NameplateRatio
        /// </summary>
        public float NameplateRatio { get; set; }

    }

    /// <summary>
    /// Basic entity importer for CT.
    /// </summary>
    public class TordeniaCTEntityImporter : TordeniaManufaturedEntityImporter<CurrentTransformer, CurrentTransformerImportData>
    {
        public List<CurrentTransformerVersion.Builder> Builders { get; set; }

        /// <summary>
        /// Convert the raw data loaded in from a file into new CT Data objects.
        /// </summary>
        /// <param name="data"></param>
        /// <exception cref="Exception"></exception>
        public override List<CurrentTransformer> ConvertImportToData(List<CurrentTransformerImportData> data)
        {
            // Create new list just to be clean.
            Builders = new List<CurrentTransformerVersion.Builder>();

            // Stash the given data for future confirmation
            EntitiesToImport = new List<CurrentTransformer>();
            // The rows are kept in base-type form so they can be reprocessed after a preview.
            RawImportData = data.Select(c => { return (EntityImportData)c; }).ToList();


            List<CurrentTransformer> Cts = new List<CurrentTransformer>();
            // Main Pass to convert data.
            int count = 0;
            foreach (var point in data)
            {
                count++;

                // Check for data validity first
                TransfortmerImportError error = CheckRowValidity(point);

                // The first invalid row aborts the whole conversion. Nothing is returned for
                // earlier rows.
                if (error.HasError)
                {
                    // count is 1-based and the header takes one line, so count + 1 is the line
                    // number in the file. For example, the third data row is reported as row 4.
                    throw new Exception($"The following columns on row {count + 1} (Including the Header) were invalid: {error.ErrorString}");
                }


                // Check for duplicate entities
                if (!Context.CurrentTransformers.Any(c => c.LatestVersion.CatalogNumber == point.CT_CatalogNumber) &&  !Builders.Exists(b => b.CatalogNumber == point.CT_CatalogNumber)) {

                    //Create CT outline
                    CurrentTransformer.Builder ctb = new CurrentTransformer.Builder()
                    {
                        IsEnabled = true,


                    };


                    // Handle Foreign Key Lookup from context
                    if (CheckForComponantManuf(point.Manufacturer_Name, out ComponentManufacturer manuf))
                    {
                        ctb.Manufacturer = manuf;
                    }
                    else
                    {
                        throw new Exception("ERROR: Componant Manufacturer was not added in previous step...");
                    }


                    // Create CT Version
                    CurrentTransformer ct = ctb.Build();
                    // The version builder is kept and built later in Build, after the CT itself is
                    // saved.
                    var ctv = ct.NewVersion(true);

                    // Nullable To allow for defaults if Not Found.
                    ctv.AccuracyClass = Context.CurrentTransformerAccuracyClasses.FirstOrDefault(c => c.Label == point.AccuracyClassLabel );
                    // An unknown or empty label falls back to the first accuracy class in the
                    // table. This throws if the table is empty.
                    ctv.AccuracyClass = ctv.AccuracyClass == null ? Context.CurrentTransformerAccuracyClasses.First() : ctv.AccuracyClass;
                    ctv.BurdenClass = Context.CurrentTransformerBurdenClasses.FirstOrDefault(c => c.Label == point.BurdenClassLabel);
                    // The burden class uses the same fallback as the accuracy class.
                    ctv.BurdenClass = ctv.BurdenClass == null ? Context.CurrentTransformerBurdenClasses.First() : ctv.BurdenClass;


                    // Apply Remaining Properties.
                    ctv.CatalogNumber = point.CT_CatalogNumber;
                    ctv.Created = DateTime.Now;
                    ctv.Frequency = point.Frequency;
                    ctv.Model = point.Model;
                    ctv.NameplateRatio = point.NameplateRatio;
                    ctv.RatingFactor = point.RatingFactor;

                    // The float is truncated to an integer before the cast to the enum, so 2.7
                    // becomes value 2. An undefined number is kept as is.
                    ctv.Standard = (StandardsBody)point.Standard;

                    Builders.Add(ctv);

                    Cts.Add(ct);
                }

            }

            // This replaces the stash with the CTs that were actually created, so duplicate rows
            // are left out.
            EntitiesToImport = Cts;

            return Cts;
        }

        /// <summary>
        /// Basic Constructor
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="importer"></param>
        public TordeniaCTEntityImporter(TordeniaDbContext cntx, ITordeniaFileImporter<CurrentTransformerImportData> importer)
        {
            FileImporter = importer;
            Context = cntx;
        }

        /// <summary>
        /// A row is invalid when the nameplate ratio is zero or less, the manufacturer name is
        /// missing, or the model has more than 16 characters. An empty model is allowed.
        /// </summary>
        public TransfortmerImportError CheckRowValidity(CurrentTransformerImportData toCheck)
        {
            return new TransfortmerImportError()
            {
                
                MissingNPR = toCheck.NameplateRatio <= 0,
                MissingManuf = string.IsNullOrEmpty(toCheck.Manufacturer_Name),
                ModelTooLong = (!string.IsNullOrEmpty(toCheck.Model) && toCheck.Model.Length > 16)
            };
        }


        /// <summary>
        /// Build each new CTversion builders to complete the imports
        /// </summary>
        public override void Build()
        {
            foreach (var builder in Builders)
            {
                builder.Build();
            }

            // The builders are cleared so a second Build call does not build the versions again.
            Builders.Clear();
        }

        /// <summary>
        /// Clear residual data if cleanup was needed.
        /// </summary>
        public override void Dispose()
        {
            EntitiesToImport.Clear();
            // This also clears the manufacturers still pending, so a later ConfirmImport will not
            // insert them.
            cmpManufToAdd.Clear();
        }
    }

    /// <summary>
    /// Object to record all trasnformer errors
    /// </summary>
    public class TransfortmerImportError
    {

        public bool HasError { get { return MissingNPR || MissingManuf || ModelTooLong; } }


        /// <summary>
        /// Is the error for missing NPR
        /// </summary>
        public bool MissingNPR { get; set; }


        /// <summary>
        /// Is the error for missing Manufacturer
        /// </summary>
        public bool MissingManuf { get; set; }



        /// <summary>
        /// Is the error for a Model that is too long
        /// </summary>
        public bool ModelTooLong { get; set; }

        /// <summary>
        /// Get the string formation of this error
        /// </summary>
        public string ErrorString
        {
            get
            {
                // Column names are joined with trailing spaces and no separators, in a fixed
                // order.
                string str = "";
                if (MissingNPR)
                {
                    str += "NameplateRatio ";
                }
                if (MissingManuf)
                {
                    str += $"Manufacturer_Name ";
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
