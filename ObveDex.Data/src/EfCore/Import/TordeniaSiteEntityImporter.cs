/*
 * Loads sites from a CSV file in two stages. Import parses the file and stores the rows in Data
 * and RawImportData. It then returns validated Site entities for preview without saving anything.
 * ConfirmImport rebuilds sites from the stored rows and saves them inside one database
 * transaction, skipping names that are already present. Import has to run before ConfirmImport,
 * which reads Data.
 */
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using Microsoft.EntityFrameworkCore.Storage;

namespace ObveDex.Data.EfCore.Import;

public class TordeniaSiteEntityImporter : ITordeniaEntityImporter, IDisposable
{
    /// <summary>
    /// Validation result for one row; HasError is true when any flag is set.
    /// </summary>
    private class MissingRequiredDataError
    {
        public bool HasError => MissingSiteName || SiteNameTooLong || MissingMeterForm || MissingServiceType
            || MissingManualKt;

        public bool MissingSiteName { get; set; }
        public bool SiteNameTooLong { get; set; }
        public bool MissingMeterForm { get; set; }
        public bool MissingServiceType { get; set; }
        public bool MissingManualKt { get; set; }


        /// <summary>
        /// Joins the failing column names, each followed by a space except ManualKt; for example, a
        /// missing site name plus a missing ManualKt gives "Site_Name (required) ManualKt".
        /// </summary>
        public string ErroString
        {
            get
            {
                string errString = "";
                if (MissingSiteName)
                {
                    errString += $"Site_Name (required) ";
                }
                if (SiteNameTooLong)
                {
                    errString += $"Site_Name (exceeds 32 character limit) ";
                }
                if (MissingMeterForm)
                {
                    errString += $"MeterForm ";
                }
                if (MissingServiceType)
                {
                    errString += $"ServiceType ";
                }
                if (MissingManualKt)
                {
                    errString += $"ManualKt";
                }

                return errString;
            }
        }
    }

    TordeniaDbContext context;
    IDbContextTransaction? transaction;
    private IEnumerable<SiteImportData> Data { get; set; }
    private ITordeniaFileImporter<SiteImportData> FileImporter { get; set; }
    public List<EntityImportData> RawImportData { get; set; }
    

    private List<Site> CreateSitesFromCsv(IEnumerable<SiteImportData> data)
    {
        List<Site> sitesToAdd = [];
        int row = 0;

        foreach (var d in data)
        {
            row++;
            MissingRequiredDataError toCheckErrors = CheckRowValidity(d);
            if (toCheckErrors.HasError)
            {
                throw new Exception($"Row {row + 1} (Including the header) had these Invalid Columns: {toCheckErrors.ErroString}");
            }

            Site createdSite = CreateSiteFromCsv(d);

            sitesToAdd.Add(createdSite);
        }

        return sitesToAdd;
    }

    /// <summary>
    /// Site_Name must be non-empty and at most 32 characters, so 32 passes and 33 fails;
    /// ServiceType, MeterForm and ManualKt only need to be non-empty.
    /// </summary>
    private MissingRequiredDataError CheckRowValidity(SiteImportData toCheck)
    {
        return new()
        {
            MissingSiteName = string.IsNullOrEmpty(toCheck.Site_Name),
            SiteNameTooLong = !string.IsNullOrEmpty(toCheck.Site_Name) ? toCheck.Site_Name.Length > 32 : false,
            MissingServiceType = string.IsNullOrEmpty(toCheck.ServiceType),
            MissingMeterForm = string.IsNullOrEmpty(toCheck.MeterForm),
            MissingManualKt = string.IsNullOrEmpty(toCheck.ManualKt)
        };
    }

    /// <summary>
    /// Builds an unsaved Site and fills its local version builder from the row; NextTestDate and
    /// Created are set to the current time.
    /// </summary>
    private Site CreateSiteFromCsv(SiteImportData data)
    {
        Site importedSite = new()
        {
            Address = new()
            {
                Line1 = data.Address_Line1,
                Line2 = data.Address_Line2,
                City = data.Address_City,
                Country = data.Address_Country,
                State = data.Address_State,
                Zip = data.Address_Zip
            },
            IsEnabled = true,
            Name = data.Site_Name,
            NextTestDate = DateTime.Now
        };
        importedSite.localVerBuilder = importedSite.GetNewVersion((true));
        importedSite.localVerBuilder.Created = DateTime.Now;
        importedSite.localVerBuilder.Customer = data.Customer;
        // double.Parse throws a FormatException on non-numeric text and reads the number using the
        // current culture.
        importedSite.localVerBuilder.ManualKt = double.Parse(data.ManualKt);
        // An empty ManualOverallKt stays null, while an empty BillingMultiplier below defaults to
        // 1.
        importedSite.localVerBuilder.ManualOverallKt = !string.IsNullOrEmpty(data.ManualOverallKt) ? double.Parse(data.ManualOverallKt) : null;
        importedSite.localVerBuilder.MeterNumber = data.Meter_Serial;
        importedSite.localVerBuilder.Telephone = data.Telephone;
        importedSite.localVerBuilder.BillingMultiplier = string.IsNullOrEmpty(data.BillingMultiplier) ? 1 : double.Parse(data.BillingMultiplier);
        importedSite.localVerBuilder.AccountNumber = data.AccountNumber;
        // The MeterForm column holds a numeric Id; if no form has that Id, MeterForm is left null.
        importedSite.localVerBuilder.MeterForm = context.MeterForms.FirstOrDefault(c => c.Id == long.Parse(data.MeterForm));
        importedSite.localVerBuilder.Site = importedSite;

        try
        {
            // If no service type of the form has a matching AnsiName, First throws and the catch
            // falls back to the form's first service type.
            importedSite.localVerBuilder.ServiceType = importedSite.localVerBuilder.MeterForm!.ServiceTypes.First(c => c.AnsiName == data.ServiceType);
        }
        catch (Exception e)
        {
            importedSite.localVerBuilder.ServiceType = importedSite.localVerBuilder.MeterForm!.ServiceTypes.First();
        }

        try
        {
            // The first service description of the chosen type is used; if there is none, the
            // exception is swallowed and ServiceDescription keeps its prior value.
            importedSite.localVerBuilder.ServiceDescription = importedSite.localVerBuilder.ServiceType!.AnsiServiceDescriptions.First();
        }
        catch (Exception e)
        {
            // If service description wasnt found , assume default
        }

        var mvs = context.MeterVersions.ToList();
        var ctvs = context.CurrentTransformerVersions.ToList();
        var ptvs = context.PotentialTransformerVersions.ToList();

        importedSite.localVerBuilder.Meter.Serial = data.Meter_Serial;
        importedSite.Setup = context.TestSetups.First();
        return importedSite;
    }

    private List<Meter> CreateMetersFromCsv(IEnumerable<SiteImportData> data)
    {
        List<Meter> metersToAdd = [];


        return metersToAdd;
    }

    /// <summary>
    /// Both SaveChanges calls in ImportSites commit together; any exception rolls both back and is
    /// rethrown.
    /// </summary>
    public void TryImportConfirm(IEnumerable<SiteImportData> data)
    {
        transaction = context.Database.BeginTransaction();
        try
        {
            ImportSites(data);
            transaction.Commit();
            transaction.Dispose();
        }
        catch (Exception ex)
        {
            transaction.Rollback();
            transaction.Dispose();
            throw ex;
        }
    }

    /// <summary>
    /// A site is added only when its name appears neither earlier in this batch nor in the Sites
    /// table. For rows A, A, B with B already stored, only the first A is saved. The sites are
    /// saved first, then each version is built, and the LatestVersion descriptions are saved in a
    /// second call.
    /// </summary>
    public void ImportSites(IEnumerable<SiteImportData> data)
    {
        List<Site> sitesToAdd = [];
        foreach (var d in data)
        {
            Site createdSite = CreateSiteFromCsv(d);
            bool sitesSnapShotContains = sitesToAdd.Exists(c => c.Name == d.Site_Name);
            bool doesSiteExist = context.Sites.Any(c => c.Name == d.Site_Name);
            if (!sitesSnapShotContains && !doesSiteExist)
            {
                sitesToAdd.Add(createdSite);
            }
        }

        context.Sites.AddRange(sitesToAdd);
        context.SaveChanges();

        foreach (var site in sitesToAdd)
        {
            site.DoVersionBuild();
        }

        // RawImportData is replaced with every row, including those skipped as duplicates.
        RawImportData = data.Select(c => (EntityImportData)c).ToList();
        IEnumerable<SiteDescription> descs = sitesToAdd.Select(c => c.LatestVersion);
        context.SiteDescriptions.AddRange(descs);
        context.SaveChanges();
    }

    /// <summary>
    /// Validation throws at the first invalid row, so a file with one bad row returns no sites.
    /// </summary>
    public List<ITordeniaEntity> Import(string filePath)
    {
        List<SiteImportData> importedData = new TordeniaCsvFileImporter<SiteImportData>().Import(filePath).ToList();

        Data = importedData;


        RawImportData = Data.Select(c => (EntityImportData)c).ToList();
        return CreateSitesFromCsv(importedData).Select(b => (ITordeniaEntity)b).ToList();
    }

    public void ConfirmImport()
    {
        // Sites are recreated from the stored rows, so the objects Import returned are not the
        // ones saved.
        TryImportConfirm(Data);
    }

    public void CleanUp()
    {
        transaction?.Dispose();
    }

    public void Dispose()
    {
        transaction?.Dispose();
    }

    public TordeniaSiteEntityImporter(TordeniaDbContext ctx, ITordeniaFileImporter<SiteImportData> fileImporter)
    {
        context = ctx;
        FileImporter = fileImporter;
    }
}

/// <summary>
/// One CSV row with every column as text; ManualKt, ManualOverallKt, BillingMultiplier and
/// MeterForm are parsed in CreateSiteFromCsv.
/// </summary>
public class SiteImportData : EntityImportData
{
    public string Site_Name { get; set; }
    public string RouteID { get; set; }
    public string Address_Line1 { get; set; }
    public string Address_Line2 { get; set; }
    public string Address_City { get; set; }
    public string Address_State { get; set; }
    public string Address_Zip { get; set; }
    public string Address_Country { get; set; }
    public string NextTestDate { get; set; }
    public string Created { get; set; }
    public string Customer { get; set; }
    public string Telephone { get; set; }
    public string AccountNumber { get; set; }
    public string BillingMultiplier { get; set; }
    public string MeterForm { get; set; }
    public string ServiceType { get; set; }

    public string Meter_Serial { get; set; }

    public string ManualKt { get; set; }
    public string ManualOverallKt { get; set; }
}
