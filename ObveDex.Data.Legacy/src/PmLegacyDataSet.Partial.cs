namespace ObveDex.Data.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.EntityFrameworkCore;

    using Zaldefen.Common.Collections;
    using ObveDex.Data.EfCore;
    using ObveDex.Data.Entities.Componants;
    using ObveDex.Data.Entities.Sites;
    using ObveDex.Data.Entities.Sites.Components;
    using ObveDex.Data.Entities.Tests;
    using ObveDex.Data.Entities.Tests.Setups;
    using ObveDex.Data.Extensions;
    using ObveDex.Data.Legacy.Adapters;

    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Xml.Serialization.XmlSchemaProvider("GetTypedDataSetSchema")]
    [System.Xml.Serialization.XmlRoot("PmLegacyDataSet")]
    [System.ComponentModel.Design.HelpKeyword("vs.data.DataSet")]
    public partial class PmLegacyDataSet : DataSet
    {
        private const int KT_ROUND_ERROR = 5;
        private const string PHASE_ALL = "All";
        private const string DIRECTION_DELIVER = "DLV";
        private const string DIRECTION_RECIEVE = "RCV";
        private const string PF_LEAD = "Lead";
        private const string PF_LAG = "Lag";

        private AMRDataTable tableAMR;
        private WaveformDataTable tableWaveform;
        private AMRManufacturerDataTable tableAMRManufacturer;
        private BasicTestDataDataTable tableBasicTestData;
        private CalibrationVerificationFileDataTable tableCalibrationVerificationFile;
        private ComponentTestRecordDataTable tableComponentTestRecord;
        private ComponentTypeCodesDataTable tableComponentTypeCodes;
        private CTDataTable tableCT;
        private CTBurdenClassDataTable tableCTBurdenClass;
        private CTBurdenMeasureMasterDataTable tableCTBurdenMeasureMaster;
        private CTManufacturerDataTable tableCTManufacturer;
        private CTPTAccuracyClassDataTable tableCTPTAccuracyClass;
        private CTTestDetailDataTable tableCTTestDetail;
        private CTTestMasterDataTable tableCTTestMaster;
        private DatabaseVersionDataTable tableDatabaseVersion;
        private DataTrendFileDataTable tableDataTrendFile;
        private HarmonicDataTable tableHarmonic;
        private IECMeterServiceDefinitionDataTable tableIECMeterServiceDefinition;
        private LoadTypeCodesDataTable tableLoadTypeCodes;
        private MasterTestRecordDataTable tableMasterTestRecord;
        private MeterDataTable tableMeter;
        private MeterAccuracyClassDataTable tableMeterAccuracyClass;
        private MeterCurrentClassDataTable tableMeterCurrentClass;
        private MeterFormDataTable tableMeterForm;
        private MeterManufacturerDataTable tableMeterManufacturer;
        private MeterServiceDefinitionDataTable tableMeterServiceDefinition;
        private MeterTestIntervalDetailDataTable tableMeterTestIntervalDetail;
        private MeterTestMasterDataTable tableMeterTestMaster;
        private OverallTestMasterDataTable tableOverallTestMaster;
        private PhantomLoadDemandTestMasterDataTable tablePhantomLoadDemandTestMaster;
        private PhantomLoadSetupDataTable tablePhantomLoadSetup;
        private PhantomLoadTestDataTable tablePhantomLoadTest;
        private ProbeDataTable tableProbe;
        private PTDataTable tablePT;
        private PTBurdenClassDataTable tablePTBurdenClass;
        private PTBurdenMeasureMasterDataTable tablePTBurdenMeasureMaster;
        private PTManufacturerDataTable tablePTManufacturer;
        private PTTestDetailDataTable tablePTTestDetail;
        private PTTestMasterDataTable tablePTTestMaster;
        private RegisterTestMasterDataTable tableRegisterTestMaster;
        private SiteDescriptionDataTable tableSiteDescription;
        private StandardDataTable tableStandard;
        private StandardTestMasterDataTable tableStandardTestMaster;
        private TestSetupDataTable tableTestSetup;
        private TransducerDataTable tableTransducer;
        private TransducerTestMasterDataTable tableTransducerTestMaster;

        private DataRelation relationAMR_SiteDescription;
        private DataRelation relationMeter_SiteDescription;
        private DataRelation relationCTA_SiteDescription;
        private DataRelation relationCTB_SiteDescription;
        private DataRelation relationCTC_SiteDescription;
        private DataRelation relationPTA_SiteDescription;
        private DataRelation relationPTB_SiteDescription;
        private DataRelation relationPTC_SiteDescription;
        private DataRelation relationPTManufacturer_PT;
        private DataRelation relationCTManufacturer_CT;
        private DataRelation relationMeterManufacturer_Meter;
        private DataRelation relationAMRManufacturer_AMR;
        private DataRelation relationTestSetup_SiteDescription;
        private DataRelation relationPhantomLoadSetup_PhantomLoadTest;
        private DataRelation relationPhantomLoadSetup_TestSetup;
        private DataRelation relationCTTestMaster_CTTestDetail;
        private DataRelation relationPTTestMaster_PTTestDetail;
        private DataRelation relationMasterTestRecord_PTTestMaster;
        private DataRelation relationMasterTestRecord_CTTestMaster;
        private DataRelation relationMasterTestRecord_PTBurdenMeasureMaster;
        private DataRelation relationMasterTestRecord_CTBurdenMeasureMaster;
        private DataRelation relationMeterTestMaster_MeterTestIntervalDetail;
        private DataRelation relationMasterTestRecord_MeterTestMaster;
        private DataRelation relationPhantomLoadSetup_MeterTestMaster;
        private DataRelation relationMasterTestRecord_OverallTestMaster;
        private DataRelation relationOverallTestMaster_BasicTestData;
        private DataRelation relationMeterTestMaster_BasicTestData;

        private SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public PmLegacyDataSet()
        {
            this.BeginInit();
            this.InitClass();
            var schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }

        /// <summary>
        /// Copies the Sites DataSet from the given IEnumerable
        /// </summary>
        /// <param name="sites"></param>
        public void CopyFrom(IEnumerable<Site> sites)
        {
            this.CopyFrom(sites.Select(x => x.LatestVersion));
        }

        /// <summary>
        /// Copies the Sites DataSet from the given IEnumerable
        /// </summary>
        /// <param name="sites"></param>
        public void CopyFrom(IEnumerable<SiteDescription> sites)
        {
            var c = this.EnforceConstraints;
            try
            {
                this.EnforceConstraints = false;

                var meters = sites.Select(x => x.Meter.Asset).WhereNotNull();
                var cts = sites.SelectMany(x => new[] { x.CurrentTransformers.Phase1, x.CurrentTransformers.Phase2, x.CurrentTransformers.Phase3 }.Select(y => y.Asset)).WhereNotNull();
                var pts = sites.SelectMany(x => new[] { x.PotentialTransformers.Phase1, x.PotentialTransformers.Phase2, x.PotentialTransformers.Phase3 }.Select(y => y.Asset)).WhereNotNull();

                this.CopyFrom(meters);
                this.CopyFrom(cts);
                this.CopyFrom(pts);
                
                this.CopyFrom(sites.Select(x => x.Site.Setup).WhereNotNull());

                this.SiteDescription.CopyFrom(sites);
            }
            finally
            {
                this.EnforceConstraints = c;
            }
        }

        /// <summary>
        /// Copies the Components DataSet from the given IEnumerable
        /// </summary>
        /// <param name="meters"></param>
        public void CopyFrom(IEnumerable<Meter> meters)
        {
            this.CopyFrom(meters.Select(x => x.LatestVersion));
        }

        /// <summary>
        /// Copies the Components DataSet from the given IEnumerable
        /// </summary>
        /// <param name="meters"></param>
        public void CopyFrom(IEnumerable<MeterVersion> meters)
        {
            var c = this.EnforceConstraints;
            try
            {
                this.EnforceConstraints = false;

                var mfgs = meters.Select(x => x?.Component.Manufacturer).WhereNotNull();

                //Component Data
                this.MeterManufacturer.CopyFrom(mfgs);
                this.Meter.CopyFrom(meters);
            }
            finally
            {
                this.EnforceConstraints = c;
            }
        }

        /// <summary>
        /// Copies the Components DataSet from the given IEnumerable
        /// </summary>
        /// <param name="cts"></param>
        public void CopyFrom(IEnumerable<CurrentTransformer> cts)
        {
            this.CopyFrom(cts.Select(x => x.LatestVersion));
        }

        /// <summary>
        /// Copys the Components DataSet from the given IEnumerable
        /// </summary>
        /// <param name="cts"></param>
        public void CopyFrom(IEnumerable<CurrentTransformerVersion> cts)
        {
            var c = this.EnforceConstraints;
            try
            {
                this.EnforceConstraints = false;

                var mfgs = cts.Select(x => x?.Component.Manufacturer).WhereNotNull();

                //Component Data
                this.CTManufacturer.CopyFrom(mfgs);
                this.CT.CopyFrom(cts);
            }
            finally
            {
                this.EnforceConstraints = c;
            }
        }

        /// <summary>
        /// Copies the Components DataSet from the given IEnumerable
        /// </summary>
        /// <param name="pts"></param>
        public void CopyFrom(IEnumerable<PotentialTransformer> pts)
        {
            this.CopyFrom(pts.Select(x => x.LatestVersion));
        }

        /// <summary>
        /// Copys the Components DataSet from the given IEnumerable
        /// </summary>
        /// <param name="pts"></param>
        public void CopyFrom(IEnumerable<PotentialTransformerVersion> pts)
        {
            var c = this.EnforceConstraints;
            try
            {
                this.EnforceConstraints = false;

                var mfgs = pts.Select(x => x?.Component.Manufacturer).WhereNotNull();

                //Component Data
                this.PTManufacturer.CopyFrom(mfgs);
                this.PT.CopyFrom(pts);
            }
            finally
            {
                this.EnforceConstraints = c;
            }
        }

        /// <summary>
        /// Copies the Components DataSet from the given IEnumerable
        /// </summary>
        /// <param name="setups"></param>
        public void CopyFrom(IEnumerable<IntegratedSiteTestSetup> setups)
        {
            var c = this.EnforceConstraints;
            try
            {
                this.EnforceConstraints = false;

                this.CopyFrom(setups.Select(x => x.PhantomLoadSetup).WhereNotNull());

                this.TestSetup.CopyFrom(setups);
            }
            finally
            {
                this.EnforceConstraints = c;
            }
        }

        /// <summary>
        /// Copies the Components DataSet from the given IEnumerable
        /// </summary>
        /// <param name="pts"></param>
        public void CopyFrom(IEnumerable<PhantomLoadSetup> pts)
        {
            var c = this.EnforceConstraints;
            try
            {
                this.EnforceConstraints = false;

                //Phantom Load Data
                this.PhantomLoadSetup.CopyFrom(pts);
                this.PhantomLoadTest.CopyFrom(pts);
            }
            finally
            {
                this.EnforceConstraints = c;
            }
        }

        /// <summary>
        /// Copies the Components DataSet from the given IEnumerable
        /// </summary>
        /// <param name="mfgs"></param>
        public void CopyFrom(IEnumerable<ComponentManufacturer> mfgs)
        {
            var c = this.EnforceConstraints;
            try
            {
                //Component Data
                this.MeterManufacturer.CopyFrom(mfgs);
                this.CTManufacturer.CopyFrom(mfgs);
                this.PTManufacturer.CopyFrom(mfgs);
            }
            finally
            {
                this.EnforceConstraints = c;
            }
        }

        /// <summary>
        /// Copies the data from the local DataTables to the given TordeniaDbContext
        /// </summary>
        /// <param name="dbCtx"></param>
        public void ImportComponantTests(TordeniaDbContext dbCtx)
        {
            var c = this.ComponentTestRecord.Where(c => !dbCtx.ComponentMasterTestRecords.Any(x => x.Id == c.ComponentTestRecord_Key));
            var entities = ComponentEntityAdapter.AdaptComponentTestRecords(c, this, dbCtx);
            dbCtx.ComponentMasterTestRecords.AddRange(entities);

            dbCtx.SaveChanges();
        }

        /// <summary>
        /// Copies the data from the local DataTables to the given TordeniaDbContext
        /// </summary>
        /// <param name="dbCtx"></param>
        public void CopyTo(TordeniaDbContext dbCtx)
        {
            this.CopyWithTransactionTo(dbCtx, null, null);
        }

        /// <summary>
        /// Copies the data from the local DataTables to the given TordeniaDbContext
        /// </summary>
        /// <param name="dbCtx"></param>
        public void CopyTo(TordeniaDbContext dbCtx, DirectoryInfo dataStore)
        {
            this.CopyWithTransactionTo(dbCtx, null, dataStore);
        }

        /// <summary>
        /// Copies the data from the local DataTables to the given TordeniaDbContext
        /// </summary>
        /// <param name="dbCtx"></param>
        /// <param name="filter"></param>
        public void CopyTo(TordeniaDbContext dbCtx, Predicate<SiteDescriptionRow> filter)
        {
            this.CopyWithTransactionTo(dbCtx, filter, null);
        }

        /// <summary>
        /// Copies the data from the local DataTables to the given TordeniaDbContext
        /// </summary>
        /// <param name="dbCtx"></param>
        /// <param name="filter"></param>
        public void CopyTo(TordeniaDbContext dbCtx, Predicate<SiteDescriptionRow> filter, DirectoryInfo dataStore)
        {
            this.CopyWithTransactionTo(dbCtx, filter, dataStore);
        }

        /// <summary>
        /// Copies the data from the local DataTables to the given TordeniaDbContext asynchronously.
        /// </summary>
        /// <param name="dbCtx"></param>
        public Task CopyToAsync(TordeniaDbContext dbCtx)
        {
            return Task.Run(() => { this.CopyTo(dbCtx); });
        }

        /// <summary>
        /// Copies the data from the local DataTables to the given TordeniaDbContext asynchronously.
        /// </summary>
        /// <param name="dbCtx"></param>
        public Task CopyToAsync(TordeniaDbContext dbCtx, DirectoryInfo dataStore)
        {
            return Task.Run(() => { this.CopyTo(dbCtx, dataStore); });
        }

        /// <summary>
        /// Copies the data from the local DataTables to the given TordeniaDbContext.
        /// </summary>
        /// <param name="dbCtx"></param>
        /// <param name="filter"></param>
        public Task CopyToAsync(TordeniaDbContext dbCtx, Predicate<SiteDescriptionRow> filter)
        {
            return Task.Run(() => { this.CopyTo(dbCtx, filter); });
        }

        /// <summary>
        /// Copies the data from the local DataTables to the given TordeniaDbContext.
        /// </summary>
        /// <param name="dbCtx"></param>
        /// <param name="filter"></param>
        public Task CopyToAsync(TordeniaDbContext dbCtx, Predicate<SiteDescriptionRow> filter, DirectoryInfo dataStore)
        {
            return Task.Run(() => { this.CopyTo(dbCtx, filter, dataStore); });
        }

        private void CopyWithTransactionTo(TordeniaDbContext dbCtx, Predicate<SiteDescriptionRow> filter, DirectoryInfo dataStore)
        {
            using var transaction = dbCtx.Database.BeginTransaction();

            try
            {
                this.CopyWithoutTransactionTo(dbCtx, filter, dataStore);
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction?.Rollback();
                System.Diagnostics.Trace.WriteLine(e.ToString());
                throw;
            }
        }

        private void CopyWithoutTransactionTo(TordeniaDbContext dbCtx, Predicate<SiteDescriptionRow> filter, DirectoryInfo dataStore)
        {
            //Component Data
            #region Component
            this.Meter.CopyBaseDataTo(dbCtx);
            this.CT.CopyBaseDataTo(dbCtx);
            this.PT.CopyBaseDataTo(dbCtx);
            dbCtx.SaveChanges();

            this.Meter.CopyVersionDataTo(dbCtx, null);
            this.CT.CopyVersionDataTo(dbCtx, null);
            this.PT.CopyVersionDataTo(dbCtx, null);
            dbCtx.SaveChanges();
            #endregion

            //Setup Data
            #region Setups
            this.PhantomLoadSetup.CopyTo(dbCtx);
            this.TestSetup.CopyTo(dbCtx);            
            dbCtx.SaveChanges();
            #endregion

            //Site Data
            #region Sites
            this.SiteDescription.CopyBaseDataTo(dbCtx, filter);
            dbCtx.SaveChanges();

            this.SiteDescription.CopyVersionDataTo(dbCtx, null, filter);
            dbCtx.SaveChanges();
            #endregion

            //Test Data
            #region Tests
            this.MasterTestRecord.CopyTo(dbCtx);
            //test records must be save before imported
            dbCtx.SaveChanges();

            this.ImportComponantTests(dbCtx);
            dbCtx.SaveChanges();
            #endregion

            if (dataStore is not null && dataStore.Exists)
            {
                this.Waveform.Import(dbCtx, dataStore);
                this.Harmonic.Import(dbCtx, dataStore);
                dbCtx.SaveChanges();
            }

            dbCtx.UpdateSitesWithLatestComponentVersions();
        }
    }
}
