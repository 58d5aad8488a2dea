using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using ObveDex.Data.Entities;

namespace ObveDex.Data.EfCore.Import
{


    /// <summary>
    /// Implementation of Entity importers for Tordenia BasicEntities, Components and ManufacturedEntities each need
    /// </summary>
    /// <typeparam name="DataT">The Core Data type</typeparam>
    /// <typeparam name="ImportT">The Data type to applied to the core</typeparam>
    public abstract class TordeniaBasicEntityImporter<DataT, ImportT>: ITordeniaEntityImporter, IDisposable
                            where DataT: class
                             where ImportT: EntityImportData

    {
        /// <summary>
        /// The File Importer used to read in data.
        /// </summary>
        protected ITordeniaFileImporter<ImportT> FileImporter { get;set; }

        /// <summary>
        /// The given entities that have been converted and are waiting for user confirmation
        /// </summary>
        protected List<DataT> EntitiesToImport { get; set; }

        /// <summary>
        /// The raw data in case of updation after previews.
        /// </summary>
        public List<EntityImportData> RawImportData { get; set; }


        /// <summary>
        /// The dbcontext to apply to
        /// </summary>
        protected TordeniaDbContext Context { get; set; }


        /// <summary>
        /// Dispose of ancillary data.  Usually done as a cleanup step to deal with EF or for memory.
        /// </summary>
        public abstract void Dispose();
      

        /// <summary>
        /// Confirm and apply the loaded entities into the database for instantiation.
        /// </summary>
        public virtual void ConfirmImport()
        {
            // Entities are saved first so they have keys. Build then creates the versions, which
            // are saved in a second SaveChanges.
            Context.Set<DataT>().AddRange(EntitiesToImport);
            Context.SaveChanges();
            Build();
            Context.SaveChanges();

        }
        public virtual List<ITordeniaEntity> Import(string filePath)
        {
            // ConvertImportToData needs a fully read list, so the enumerable is turned into a list
            // here.
            var res = ConvertImportToData(FileImporter.ImportDataFromFile(filePath).ToList());
            EntitiesToImport = res;
            return res.Select(b => { return (ITordeniaEntity)b; }).ToList();
        }

        public abstract List<DataT> ConvertImportToData(List<ImportT> data);


        public abstract void Build();
    }


    /// <summary>
    /// Basic abstrct implementation for manufactured entities.
    /// </summary>
    /// <typeparam name="DataT"></typeparam>
    /// <typeparam name="ImportT"></typeparam>
    public abstract class TordeniaManufaturedEntityImporter<DataT, ImportT> : TordeniaBasicEntityImporter<DataT, ImportT>
        where DataT : class
        where ImportT : ManufacturedEntityImportData
    {
        /// <summary>
        /// In Addition to the standard confim import, we need to add all additional manufacturers, so wrap this step as a transaction
        /// to preserve the ability to rollback.
        /// </summary>
        public override void ConfirmImport()
        {
            // The manufacturers, entities and versions are saved in three SaveChanges calls. One
            // transaction makes them succeed or roll back together.
            using (IDbContextTransaction transaction = Context.Database.BeginTransaction())
            {
                try
                {
                    // Manufacturers are saved first because the new entities refer to them.
                    Context.AddRange(cmpManufToAdd);
                    Context.SaveChanges();
                    base.ConfirmImport();
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    // The original exception is kept as the inner exception, and the rollback has
                    // already happened.
                    throw new Exception("There was an exception thrown while attempting to confirm this import, please read the inner exception.", ex);
                }
            }

        }

        /// <summary>
        /// Import the data, but figure out if there are comp manufacturers needed to apply first.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public override List<ITordeniaEntity> Import(string filePath)
        {
            List<ImportT> tos = FileImporter.ImportDataFromFile(filePath).ToList();
            // Manufacturers must be known before conversion, because CheckForComponantManuf looks
            // in this list. The file is read twice, once here and once in base.Import.
            cmpManufToAdd = GetCompManufaturers(tos);
            return base.Import(filePath);
        }

        /// <summary>
        /// Check if there is an existing manufacturer or one that needs to be created.
        /// </summary>
        /// <param name="cmp_manf_name"></param>
        /// <param name="cmpManf"></param>
        /// <returns></returns>
        protected bool CheckForComponantManuf(string cmp_manf_name, out Entities.Sites.Components.ComponentManufacturer? cmpManf)
        {
            // Pending manufacturers are checked first, so a name in the file resolves to the
            // instance that will be inserted.
            if (cmpManufToAdd.Exists(c => c.Name == cmp_manf_name))
            {
                cmpManf = cmpManufToAdd.First(c => c.Name == cmp_manf_name);
                return true;
            }
            else if (Context.ComponentManufacturers.Any(c => c.Name == cmp_manf_name))
            {
                cmpManf = Context.ComponentManufacturers.FirstOrDefault(c => c.Name == cmp_manf_name);
                return true;
            }

            cmpManf = null;
            return false;

        }

        /// <summary>
        /// Store the component manufacturers to be created.
        /// </summary>
        protected List<Entities.Sites.Components.ComponentManufacturer> cmpManufToAdd = new List<Entities.Sites.Components.ComponentManufacturer>();

        /// <summary>
        /// Start from the data read in an create any component manufacturers that don't already exist.
        /// 
        /// </summary>
        /// <param name="data"></param>
        protected virtual List<Entities.Sites.Components.ComponentManufacturer> GetCompManufaturers(List<ImportT> data)
        {
            List<Entities.Sites.Components.ComponentManufacturer> manufacturers = new List<Entities.Sites.Components.ComponentManufacturer>();
            foreach (var d in data)
            {
                // Names that already exist in the database or earlier in this file are skipped, so
                // each new name is created once. The match is exact and case-sensitive in memory.
                if (!Context.ComponentManufacturers.Any(c => c.Name == d.Manufacturer_Name) && !manufacturers.Exists(c => c.Name == d.Manufacturer_Name))
                {
                    Entities.Sites.Components.ComponentManufacturer manf = new Entities.Sites.Components.ComponentManufacturer()
                    {
                        Name = d.Manufacturer_Name,
                        Address = new Zaldefen.Common.Model.Address(),
                        IsEnabled = true,
                        

                    };

                   
                    manufacturers.Add(manf);
                }
            }
            // The field is set here as well as in Import, so a direct call also refreshes the
            // pending list.
            cmpManufToAdd = manufacturers;
            return manufacturers;
        }
    }
}
