/*
 * Turns parsed potential-transformer rows into enabled PotentialTransformer entities, each with a
 * pending version builder. ConvertImportToData validates each row, stops at the first bad one, and
 * resolves the manufacturer and the accuracy and burden classes. Build must run afterwards to
 * build the queued versions.
 */
using ObveDex.Data;
using ObveDex.Data.Entities.Sites.Components;
using Microsoft.EntityFrameworkCore;

namespace ObveDex.Data.EfCore.Import;

public class TordeniaPTEntityImporter : TordeniaManufaturedEntityImporter<PotentialTransformer, PotentialTransformerImportData>
{
    /// <summary>
    /// Version builders from the latest ConvertImportToData, one per row in row order; reset on
    /// each conversion and emptied by Build.
    /// </summary>
    public List<PotentialTransformerVersion.Builder> Builders { get; set; }

    public override List<PotentialTransformer> ConvertImportToData(List<PotentialTransformerImportData> data)
    {
        RawImportData = data.Select(c => (EntityImportData)c).ToList();
        Builders = [];
        List<PotentialTransformer> msrsToAdd = [];
        int row = 0;
        foreach (var point in data)
        {
            row++;
            TransfortmerImportError toCheckErrors = CheckRowValidity(point);
            if (toCheckErrors.HasError)
            {
                throw new Exception($"The following columns on row {row + 1} (Including the Header) were invalid: {toCheckErrors.ErrorString}");
            }

            PotentialTransformer.Builder toCreate = new()
            {
                IsEnabled = true
            };

            // Try to create from Csv Data
            if (!CheckForComponantManuf(point.Manufacturer_Name, out ComponentManufacturer? manf))
            {
                // A failed manufacturer lookup aborts the whole conversion, so no later rows are
                // processed.
                throw new Exception("There was an issue importing the ComponantManufacturers Previously!");
            }

            toCreate.Manufacturer = manf!;

            PotentialTransformer msr = toCreate.Build();
            // NewVersion(true) returns the builder that holds this row's details; the version
            // itself is built only in Build.
            PotentialTransformerVersion.Builder newBuilder = msr.NewVersion(true);
            newBuilder.AccuracyClass = Context.PotentialTransformerAccuracyClasses.FirstOrDefault(c => c.Label == point.AccuracyClassLabel);
            // An accuracy class label with no match falls back to the first class in the table,
            // and First throws if that table is empty; the burden class below uses the same
            // fallback.
            newBuilder.AccuracyClass = newBuilder.AccuracyClass == null ? Context.PotentialTransformerAccuracyClasses.First() : newBuilder.AccuracyClass;
            newBuilder.BurdenClass = Context.PotentialTransformerBurdenClasses.FirstOrDefault(c => c.Label == point.BurdenClassLabel);
            newBuilder.BurdenClass = newBuilder.BurdenClass == null ? Context.PotentialTransformerBurdenClasses.First() : newBuilder.BurdenClass;
            newBuilder.CatalogNumber = point.PT_CatalogNumber;
            newBuilder.Created = DateTime.Now;
            newBuilder.Frequency = point.Frequency;
            newBuilder.Model = point.Model;
            newBuilder.NameplateRatio = point.NameplateRatio;
            newBuilder.RatedVoltage = point.RatedVoltage;
            newBuilder.Standard = ObveDex.Model.StandardsBody.ANSI;
            Builders.Add(newBuilder);

            msrsToAdd.Add(msr);
        }

        EntitiesToImport = msrsToAdd;
        return msrsToAdd;
    }
    public TordeniaPTEntityImporter(TordeniaDbContext cntx, ITordeniaFileImporter<PotentialTransformerImportData> importer)
    {
        FileImporter = importer;
        Context = cntx;
    }

    /// <summary>
    /// Flags a nameplate ratio of zero or less, a null or empty manufacturer name, and a model
    /// longer than 16 characters; a 16-character model passes, as does a null or empty one.
    /// </summary>
    private TransfortmerImportError CheckRowValidity(PotentialTransformerImportData toCheck)
    {
        return new()
        {
            MissingNPR = toCheck.NameplateRatio <= 0,
            MissingManuf = string.IsNullOrEmpty(toCheck.Manufacturer_Name),
            ModelTooLong = !string.IsNullOrEmpty(toCheck.Model) ? toCheck.Model.Length > 16 : false
        };
    }

    public override void Dispose()
    {
        EntitiesToImport.Clear();
        cmpManufToAdd.Clear();
    }

    /// <summary>
    /// Builds the versions queued by the last conversion, then empties Builders so a second call
    /// builds nothing more.
    /// </summary>
    public override void Build()
    {
        foreach (var builder in Builders)
        {
            builder.Build();
        }
        Builders.Clear();
    }
}

/// <summary>
/// One parsed row: ConvertImportToData reads the manufacturer name, catalog number, rated voltage,
/// model, frequency, class labels and nameplate ratio from it.
/// </summary>
public class PotentialTransformerImportData : ManufacturedEntityImportData
{

    public string PT_CatalogNumber { get; set; }
    public double RatedVoltage { get; set; }
    public string Model { get; set; }
    public float Standard { get; set; }
    public float Frequency { get; set; }
    public string AccuracyClassLabel { get; set; }
    public string BurdenClassLabel { get; set; }
    public float NameplateRatio { get; set; }

    public PotentialTransformerImportData()
    { }
}
