/*
 * Builds the Entity Framework Core model for the meter-testing database: one DbSet per stored
 * entity, the relationship and ownership mapping, and the seed rows. OnModelCreating runs three
 * configuration helpers in turn (sites and service descriptions, versioned site components, then
 * test records), and each edits the same ModelBuilder. SeedData gathers the seeders: fixed
 * accuracy and burden class tables, phantom-load and integrated-site test setups, and service
 * forms, service types and service descriptions read from JSON and service files embedded in the
 * assembly. Seed rows and link rows refer to each other by key, so ids taken from the resource
 * files must be unique within each table and agree across files.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using ObveDex.Data.Common;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Database;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.EfCore.Import;
using ObveDex.Data.Entities.Tests.Files;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Data.Entities.Componants;

namespace ObveDex.Data.EfCore
{
    using Model = ObveDex.Model;

    /// <summary>
    /// EF Core database context for TORDENIA
    /// </summary>
    public class TordeniaDbContext : DbContext
    {
        
        /// <summary>
        /// Fixed Created stamp for every seeded setup row. HasData values must stay constant
        /// between model builds; a value such as the current time would change the model snapshot
        /// on each build, and every new migration would then rewrite the seed rows.
        /// </summary>
        private static readonly DateTimeOffset cTime = new DateTimeOffset(new DateTime(2021, 1, 1), TimeSpan.Zero);

        /// <summary>
        /// When true, Dispose returns at once and leaves the context open. Code that shares one
        /// instance can then pass it to callers that wrap it in using blocks without it being
        /// closed under them.
        /// </summary>
        public bool DisableDispose { get; set; }


        /// <summary>
        /// Service Forms
        /// </summary>
        public DbSet<MeterForm> MeterForms { get; internal set; }


        /// <summary>
        /// The meter service descriptions
        /// </summary>
        internal DbSet<ServiceDescription> ServiceDescription { get; set; }

        /// <summary>
        /// The meter service descriptions
        /// </summary>
        public DbSet<ServiceDescription> ServiceDescriptions => ServiceDescription;

        /// <summary>
        /// Gets sets site descriptions
        /// </summary>
        public DbSet<SiteDescription> SiteDescriptions { get; internal set; }

        /// <summary>
        /// Gets or sets the sites
        /// </summary>
        public DbSet<Site> Sites { get; internal set; }

        #region Meter Components
        /// <summary>
        /// Gets or sets the component manufacturers
        /// </summary>
        public DbSet<ComponentManufacturer> ComponentManufacturers { get; internal set; }

        /// <summary>
        /// Gets or sets the meters
        /// </summary>
        public DbSet<Meter> Meters { get; internal set; }

        /// <summary>
        /// Gets or sets the meter versions
        /// </summary>
        public DbSet<MeterVersion> MeterVersions { get; internal set; }

        /// <summary>
        /// Gets or sets the meter accuracy classes
        /// </summary>
        public DbSet<MeterAccuracyClass> MeterAccuracyClasses { get; internal set; }

        /// <summary>
        /// Gets or sets the potential transformers
        /// </summary>
        public DbSet<PotentialTransformer> PotentialTransformers { get; internal set; }

        /// <summary>
        /// Gets or sets the potential transformer versions
        /// </summary>
        public DbSet<PotentialTransformerVersion> PotentialTransformerVersions { get; internal set; }

        /// <summary>
        /// Gets or sets the potential transformer accuracy classes
        /// </summary>
        public DbSet<PtAccuracyClass> PotentialTransformerAccuracyClasses { get; internal set; }

        /// <summary>
        /// Gets or sets the potential transformer burden classes
        /// </summary>
        public DbSet<PtBurdenClass> PotentialTransformerBurdenClasses { get; internal set; }

        /// <summary>
        /// Gets or sets the current transformers
        /// </summary>
        public DbSet<CurrentTransformer> CurrentTransformers { get; internal set; }

        /// <summary>
        /// Gets or sets the current transformer versions
        /// </summary>
        public DbSet<CurrentTransformerVersion> CurrentTransformerVersions { get; internal set; }

        /// <summary>
        /// Gets or sets the current transformer accuracy classes
        /// </summary>
        public DbSet<CtAccuracyClass> CurrentTransformerAccuracyClasses { get; internal set; }

        /// <summary>
        /// Gets or sets the current transformer burden classes
        /// </summary>
        public DbSet<CtBurdenClass> CurrentTransformerBurdenClasses { get; internal set; }
        #endregion

        #region regionDatabase maintenance
        /// <summary>
        /// The history of site merges
        /// </summary>
        public DbSet<SiteMergeInfo> SiteMergeHistory { get; internal set; }
        #endregion regionDatabase maintenance

        #region Test Setups
        /// <summary>
        /// The master test setup for integrated site tests
        /// </summary>
        public DbSet<IntegratedSiteTestSetup> TestSetups { get; internal set; }

        /// <summary>
        /// The phantom load setups
        /// </summary>
        public DbSet<PhantomLoadSetup> PhantomLoadSetups { get; internal set; }

        #endregion

        #region Test Entities

        /// <summary>
        /// All tests taken as part of an Integrated Site test, Phantom Load test etc
        /// </summary>
        public DbSet<MasterTestRecord> MasterTestRecords { get; internal set; }

        /// <summary>
        /// The Basic Meter results from an integrated site test
        /// </summary>
        public DbSet<BasicMeterTest> BasicMeterTests { get; internal set; }

        /// <summary>
        /// The Meter test readings
        /// </summary>
        public DbSet<MeterTest> MeterTests { get; internal set; }

        /// <summary>
        /// The customer load tests
        /// </summary>
        public DbSet<CustomerLoadTest> CustomerLoadTests { get; internal set; }


        /// <summary>
        /// Basic performance test
        /// </summary>
        public DbSet<OverallTest> OverallTests { get; internal set; }

        /// <summary>
        /// Test harmonics
        /// </summary>
        public DbSet<HarmonicFile> HarmonicFiles { get; internal set; }

        /// <summary>
        /// test waveforms
        /// </summary>
        public DbSet<WaveformFile> WaveformFiles { get; internal set; }

        /// <summary>
        /// The Current Transformer Ratio test results
        /// </summary>
        public DbSet<CtRatioTestMaster> CtRatioTests { get; internal set; }

        /// <summary>
        /// The Potential Transformer Ratio test results
        /// </summary>
        public DbSet<PtRatioTestMaster> PtRatioTests { get; internal set; }

        /// <summary>
        /// The Current Transformer Burden test results
        /// </summary>
        public DbSet<CtBurdenMeasure> CtBurdenMeasures { get; internal set; }

        /// <summary>
        /// The Potential Transformer Burden test results
        /// </summary>
        public DbSet<PtBurdenMeasure> PtBurdenMeasures { get; internal set; }


        /// <summary>
        /// Root set of the component tests; its rows are told apart by the string discriminator
        /// column ComponenetTestType, set up in ConfigureTestDataEntities.
        /// </summary>
        public DbSet<PrmComponentTest> ComponentTests { get; internal set; }

        /// <summary>
        /// Component-test rows whose Voltage and Current navigations are marked required in
        /// ConfigureTestDataEntities, so each row is stored with both.
        /// </summary>
        public DbSet<PrmMeterComponentTest> MeterComponentTests { get; internal set; }

        public DbSet<PrmCTComponetTest> CTComponenetTests { get; internal set; }

        /// <summary>
        /// Master records for component tests, exposed beside the test and group sets so they can
        /// be queried on their own.
        /// </summary>
        public DbSet<PrmComponentMasterTestRecord> ComponentMasterTestRecords { get; internal set; }

        public DbSet<PrmComponentTestGroup> ComponentTestGroups { get; internal set; }


        #endregion

        /// <summary>
        /// Builds the context without an options object; OnConfiguring adds no settings of its own,
        /// so no provider is chosen by this class.
        /// </summary>
        public TordeniaDbContext()
        {
        }

        /// <summary>
        /// Constructs a <see cref="TordeniaDbContext"/>
        /// </summary>
        public TordeniaDbContext(DbContextOptions<TordeniaDbContext> options)
            : base(options)
        {
        }


        /// <inheritdoc />
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Adds nothing to the builder, so the provider and connection come only from options
            // passed to the other constructor.
            base.OnConfiguring(optionsBuilder);
        }

        /// <inheritdoc />
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // configure the entities
            ConfigureSitesAndServices(modelBuilder);
            // Each helper adds to the same ModelBuilder; calling Entity<T>() again returns the
            // existing configuration for T rather than replacing it, so settings from earlier
            // helpers stay in place.
            ConfigureSiteComponents(modelBuilder);
            // Sets the discriminators for meter and component tests, and the keys and foreign keys
            // of the owned collections under phantom-load setups and ratio tests.
            ConfigureTestDataEntities(modelBuilder);
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // With DisableDispose set, the context and its change tracker stay usable after this
            // call; real disposal happens only when Dispose is called with the flag cleared.
            if (DisableDispose)
            {
                return;
            }
            // Base disposal releases the context's services; any later use of the context throws
            // ObjectDisposedException.
            base.Dispose();
        }

        #region data Seeding
        /// <summary>
        /// Seeds the system configuration data for the database
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected void SeedData(ModelBuilder modelBuilder)
        {
            // Site and component seed rows come from a separate SeedData class and are added
            // before the services, class tables and setups seeded below.
            Zaldefen.Products.Tordenia.PmRemote.Services.Data.SeedData.SeedSiteAndComponentData(modelBuilder);
            // Reads several embedded JSON files and the MTA15Z service files; a missing resource
            // or a key clash throws, which stops model building.
            SeedServices(modelBuilder);
            // Meter, CT and PT class tables use fixed ids, since HasData needs explicit key values
            // for every row.
            SeedMeters(modelBuilder);
            SeedCurrentTransformers(modelBuilder);
            SeedPotentialTransformers(modelBuilder);
            // Both setup seeders stamp their rows with cTime, so rebuilding the model yields
            // identical seed data.
            SeedIstSetupsDefinitions(modelBuilder);
            SeedPlSetupsDefinitions(modelBuilder);

        }
        #endregion data Seeding

        #region site components
        /// <summary>
        /// Maps the component manufacturer's owned address, then applies one component-and-versions
        /// pattern to meters, current transformers and potential transformers through the local
        /// generic helper. Each component type gets a Versions collection paired with the Component
        /// navigation on its version type, plus a separate LatestVersion reference.
        /// </summary>
        private static void ConfigureSiteComponents(ModelBuilder modelBuilder)
        {
            // utility to add a set of type COMPONENT with versions of type VERSION
            void AddComponentType<C,V>() where C : SiteComponent<V> where V : SiteComponentVersion<C>  
            {
                // ensure the concurrency tokens are applied
                SetConcurrencyToken<C>(modelBuilder);

                // reference the types
                var cb = modelBuilder.Entity<C>();
                // Calling Entity<V>() registers the version type in the model, so it becomes an
                // entity type alongside its component.
                var vb = modelBuilder.Entity<V>();
                                
                // set the 1:M relationship
                cb.HasMany(c => c.Versions).WithOne(v => v.Component);

                // set the 1:1 relationship
                cb.HasOne(c => c.LatestVersion);

                // tell entity builder that navigation should be eagerly loaded
                cb.Navigation(x => x.LatestVersion);
            }

            // configure the component manufacturer
            modelBuilder.Entity<ComponentManufacturer>()
                .OwnsOne(x => x.Address);
            
            // configure the meters
            AddComponentType<Meter, MeterVersion>();

            // configure the current transformers
            AddComponentType<CurrentTransformer, CurrentTransformerVersion>();

            // configure the potential transformers
            AddComponentType<PotentialTransformer, PotentialTransformerVersion>();
        }

        /// <summary>
        /// Seeds the default meter values
        /// </summary>
        /// <param name="builder">The builder to configure</param>
        private static void SeedMeters(ModelBuilder builder)
        {
            // Each meter accuracy class is seeded with an id, a display name and a fraction equal
            // to the name read as a percent: "0.5" gives 0.5 / 100 = 0.005, and "2" gives 0.02.
            // The ids 1 to 5 are fixed, so rows that refer to a class keep the same key across
            // migrations.
            builder.Entity<MeterAccuracyClass>(b =>
            {
                b.HasData(new MeterAccuracyClass(1, "2", 0.02),
                    new MeterAccuracyClass(2, "1", 0.01),
                    new MeterAccuracyClass(3, "0.5", 0.005),
                    new MeterAccuracyClass(4, "0.2", 0.002),
                    new MeterAccuracyClass(5, "0.1", 0.001));
            });
        }

        /// <summary>
        /// Seeds the default current transformer values
        /// </summary>
        /// <param name="builder">The builder to configure</param>
        private static void SeedCurrentTransformers(ModelBuilder builder)
        {
            builder.Entity<CtAccuracyClass>(b =>
            {
                // Each CT class has an id, a name, two fractions and a low-current setting. For
                // plain classes the second fraction is twice the first ("0.3" gives 0.003 and
                // 0.006), and most of them use TenPercent. For classes ending in S both fractions
                // match ("0.3S" gives 0.003 and 0.003) with FivePercent. "0.15" is the one plain
                // class that also uses FivePercent.
                b.HasData(new CtAccuracyClass(1, "1.2", 0.012, 0.024, CtAccuracyClass.LowCurrent.TenPercent),
                    new CtAccuracyClass(2, "0.6", 0.006, 0.012, CtAccuracyClass.LowCurrent.TenPercent),
                    new CtAccuracyClass(3, "0.3", 0.003, 0.006, CtAccuracyClass.LowCurrent.TenPercent),
                    new CtAccuracyClass(4, "0.3S", 0.003, 0.003, CtAccuracyClass.LowCurrent.FivePercent),
                    new CtAccuracyClass(5, "0.15", 0.0015, 0.003, CtAccuracyClass.LowCurrent.FivePercent),
                    new CtAccuracyClass(6, "0.15S", 0.0015, 0.0015, CtAccuracyClass.LowCurrent.FivePercent),
                    new CtAccuracyClass(7, "2.4", 0.024, 0.048, CtAccuracyClass.LowCurrent.TenPercent));
            });

            builder.Entity<CtBurdenClass>(b =>
            {
                // These burden classes take no id argument. The second value repeats the name as a
                // number and the third is 25 times it: "0.5" gives 0.50 and 12.5, and "1.8" gives
                // 1.80 and 45. Every row uses 0.9 for the last value.
                b.HasData(new CtBurdenClass("0.1", 0.10, 2.5, 0.9),
                    new CtBurdenClass("0.2", 0.20, 5, 0.9),
                    new CtBurdenClass("0.3", 0.30, 7.5, 0.9),
                    new CtBurdenClass("0.5", 0.50, 12.5, 0.9),
                    new CtBurdenClass("0.9", 0.90, 22.5, 0.9),
                    new CtBurdenClass("1", 1.00, 25, 0.9),
                    new CtBurdenClass("1.8", 1.80, 45, 0.9),
                    new CtBurdenClass("2", 2.00, 50, 0.9));
            });
        }

        /// <summary>
        /// Seeds the default potential transformer values
        /// </summary>
        /// <param name="builder">The builder to configure</param>
        private static void SeedPotentialTransformers(ModelBuilder builder)
        {
            builder.Entity<PtAccuracyClass>(b =>
            {
                // PT accuracy fractions follow the same percent rule as the meter classes: "0.15"
                // gives 0.0015. They are a separate entity type from the CT classes, so the same
                // ids and names can appear in both tables.
                b.HasData(new PtAccuracyClass(1, "1.2", 0.012),
                    new PtAccuracyClass(2, "0.6", 0.006),
                    new PtAccuracyClass(3, "0.3", 0.003),
                    new PtAccuracyClass(4, "0.15", 0.0015));
            });
            builder.Entity<PtBurdenClass>(b =>
            {
                // Six burden classes with fixed ids and letter names. In each row the third value
                // times the fifth is 14400 (12.5 × 1152, 200 × 72), except "M", where 35 × 411 =
                // 14385. The sixth value is a third of the fifth, for example 1152 / 3 = 384 and
                // 36 / 3 = 12.
                b.HasData(new PtBurdenClass(1, "W", 12.5, 0.10, 1152, 384),
                    new PtBurdenClass(2, "X", 25, 0.70, 576, 192),
                    new PtBurdenClass(3, "M", 35, 0.20, 411, 137),
                    new PtBurdenClass(4, "Y", 75, 0.85, 192, 64),
                    new PtBurdenClass(5, "Z", 200, 0.85, 72, 24),
                    new PtBurdenClass(6, "ZZ", 400, 0.85, 36, 12));
            });
        }

        #endregion

        #region sites and services
        /// <summary>
        /// Maps sites with their versions, service descriptions with their ANSI and IEC service
        /// types, and the meter and transformer serial values owned by each site description.
        /// </summary>
        private static void ConfigureSitesAndServices(ModelBuilder modelBuilder)
        {
            // ensure the concurrency tokens are applied
            SetConcurrencyToken<Site>(modelBuilder);

            // cache the entity types
            var sb = modelBuilder.Entity<Site>();
            // sb and svb hold the builders for Site and SiteDescription; the fresh Entity<Site>()
            // call below returns the same builder as sb, so both reach one configuration.
            var svb = modelBuilder.Entity<SiteDescription>();

            // the site owns its address
            modelBuilder.Entity<Site>().OwnsOne(x => x.Address);

            // setup a many-to-many relationship between service descriptions and service types
            modelBuilder.Entity<ServiceDescription>()
                .HasMany(d => d.AnsiServiceTypes)
                .WithMany(t => t.AnsiServiceDescriptions);

            // setup IEC relationship(s)
            modelBuilder.Entity<ServiceDescription>()
                .HasOne(x => x.IecServiceType);

            // setup the 1-to-many relationship for Site and SiteDescriptions
            sb.HasMany(s => s.Versions)
                .WithOne(v => v.Site);

            // LatestVersion is a second reference from Site to a description, mapped apart from
            // the Versions collection; nothing here ties it to an entry of that collection.
            sb.HasOne(s => s.LatestVersion);

            // setup the various serialized assets
            svb.OwnsOne(x => x.Meter, mtr =>
            {
                // Serial is a required column with an empty-string default. When the property
                // holds its CLR default, EF leaves the column out of the insert, so the database
                // default "" is stored instead of failing a NOT NULL check.
                mtr.Property(y => y.Serial)
                    .IsRequired()
                    .HasDefaultValue(string.Empty);
            });
            // The CT holder owns three per-phase values, each with its own required Serial. As
            // owned types they map into the site description's table by default.
            svb.OwnsOne(x => x.CurrentTransformers, ct =>
            {

                // Phase1, Phase2 and Phase3 get identical settings; a change to one should be made
                // to all three so the three serial columns stay alike.
                ct.OwnsOne(y => y.Phase1, p =>
                {
                    p.Property(z => z.Serial)
                        .IsRequired()
                        .HasDefaultValue(string.Empty);
                });
                ct.OwnsOne(y => y.Phase2, p =>
                {
                    p.Property(z => z.Serial)
                        .IsRequired()
                        .HasDefaultValue(string.Empty);
                });
                ct.OwnsOne(y => y.Phase3, p =>
                {
                    p.Property(z => z.Serial)
                        .IsRequired()
                        .HasDefaultValue(string.Empty);
                });
            });
            // Potential transformers repeat the CT layout, so each site description carries six
            // transformer serials plus the meter serial.
            svb.OwnsOne(x => x.PotentialTransformers, pt =>
            {

                pt.OwnsOne(y => y.Phase1, p =>
                {
                    p.Property(z => z.Serial)
                        .IsRequired()
                        .HasDefaultValue(string.Empty);
                });
                pt.OwnsOne(y => y.Phase2, p =>
                {
                    p.Property(z => z.Serial)
                        .IsRequired()
                        .HasDefaultValue(string.Empty);
                });
                pt.OwnsOne(y => y.Phase3, p =>
                {
                    p.Property(z => z.Serial)
                        .IsRequired()
                        .HasDefaultValue(string.Empty);
                });
            });
            // The phase holders have no column of their own, so they are required to always be
            // created with their row.
            svb.Navigation(x => x.CurrentTransformers).IsRequired();
            svb.Navigation(x => x.PotentialTransformers).IsRequired();
        }

        /// <summary>
        /// Seeds meter forms, service types, service descriptions and the ANSI type-to-description
        /// links from three embedded JSON files, then passes on to LoadMta15zServices for the
        /// MTA15Z files. Ids read from the files become primary keys directly, so a clash between
        /// files shows up as a duplicate seed key when the model is built.
        /// </summary>
        private static void SeedServices(ModelBuilder modelBuilder)
        {
            // will need the assembly and a serializer for loading the JSON
            var assembly = typeof(ServiceDescription).Assembly;
            // One Json.NET serializer with default settings is reused for every file, including
            // those read in LoadMta15zServices.
            var serializer = new JsonSerializer();

            // read the ANSI data from json
            var formIds = new HashSet<long>();
            // formIds collects the form ids from both standards files; because it is a set, a form
            // listed in both files yields one MeterForm row.
            var ansiForms = new Dictionary<long, JsonMeterForm>();
            // If the resource name matches no embedded file, GetManifestResourceStream returns
            // null and the StreamReader constructor throws ArgumentNullException.
            using (var stream = assembly.GetManifestResourceStream("ObveDex.Data.Resources.ansi.json"))
            using (var jr = new JsonTextReader(new StreamReader(stream)))
            {
                foreach (var form in serializer.Deserialize<List<JsonMeterForm>>(jr))
                {
                    formIds.Add(form.Id);
                    // A repeated id within the file keeps the last entry, since the indexer
                    // overwrites the earlier one.
                    ansiForms[form.Id] = form;
                }
            }

            // read the IEC data from json
            var iecForms = new Dictionary<long, JsonMeterForm>();
            // Maps each definition string listed under an IEC service to that service's id, so a
            // service description can later find its IEC type by legacy id. If two IEC services
            // list the same definition, the one read last wins.
            var iecServiceReverseLookup = new Dictionary<string, long>();
            using (var stream = assembly.GetManifestResourceStream("ObveDex.Data.Resources.iec.json"))
            using (var jr = new JsonTextReader(new StreamReader(stream)))
            {
                foreach (var form in serializer.Deserialize<List<JsonMeterForm>>(jr))
                {
                    formIds.Add(form.Id);
                    iecForms[form.Id] = form;

                    foreach (var svc in form.Services)
                    {
                        foreach (var defn in svc.Definitions)
                        {
                            iecServiceReverseLookup[defn] = svc.Id;
                        }
                    }
                        

                }
            }

            // create forms
            modelBuilder.Entity<MeterForm>(f =>
            {
                // add pre-defined forms
                foreach (long id in formIds)
                {
                    // The flags record whether the id came from the IEC file, the ANSI file or
                    // both; an id found only in the ANSI file gives MeterForm(id, false, true).
                    // Form 48 is added below as ANSI-only, so it must not appear in either file,
                    // or two rows would share key 48.
                    f.HasData(new MeterForm(id,
                                            iecForms.ContainsKey(id),
                                            ansiForms.ContainsKey(id)));
                }

                // add operator defined forms
                f.HasData(new MeterForm(48, false, true));
            });

            // create the service types
            modelBuilder.Entity<ServiceType>(st =>
            {
                // add the ansi forms
                foreach (var form in ansiForms.Values)
                {
                    // ANSI and IEC service types share one ServiceType table keyed by the service
                    // id from JSON. Those ids must therefore differ across both files and from the
                    // ids LoadMta15zServices builds as 3000 plus a meter form.
                    foreach (var svc in form.Services)
                    {
                        st.HasData(new ServiceType(id: svc.Id,
                                                    meterForm: form.Id,
                                                    standards: ObveDex.Model.StandardsBody.ANSI,
                                                    name: svc.Name,
                                                    description: string.Empty));
                    }
                }

                // add the IEC forms
                foreach (var form in iecForms.Values)
                {
                    foreach (var svc in form.Services)
                    {
                        // IEC types use the same constructor with StandardsBody.IEC; their ids are
                        // the values stored in iecServiceReverseLookup.
                        st.HasData(new ServiceType(id: svc.Id,
                                                    meterForm: form.Id,
                                                    standards: ObveDex.Model.StandardsBody.IEC,
                                                    name: svc.Name,
                                                    description: string.Empty));
                    }
                }
            });

            // service descriptions
            var serviceDescriptions = new Dictionary<string, long>();
            // Reads whole ServiceDescription objects from services.json, but seeds new instances
            // built from their fields, plus anonymous rows for the owned label and phasor values.
            using (var stream = assembly.GetManifestResourceStream("ObveDex.Data.Resources.services.json"))
            using (var jr = new JsonTextReader(new StreamReader(stream)))
            {
                var serviceDefinitions = serializer.Deserialize<List<ServiceDescription>>(jr);
                for (int ix = 1; ix < serviceDefinitions.Count; ++ix)
                {
                    var svc = serviceDefinitions[ix];
                    var id = svc.Id;
                    // Records the mapping from legacy id to description id for the ANSI link rows
                    // built after this loop; a legacy id repeated in the file keeps the later id.
                    serviceDescriptions[svc.LegacyId] = id;

                    // Each description gets its own Entity callback on the same builder; HasData
                    // appends rows, so the seed rows from every pass accumulate.
                    modelBuilder.Entity<ServiceDescription>(b =>
                    {
                        // A legacy id listed under some IEC service passes that service's id to
                        // the constructor as the IEC type; otherwise the shorter constructor is
                        // used without one.
                        if (iecServiceReverseLookup.TryGetValue(svc.LegacyId, out var iecId))
                        {
                            b.HasData(new ServiceDescription(id, svc.LegacyId, svc.Name, svc.IsTransformerRated, iecId));
                        }
                        else
                        {
                            b.HasData(new ServiceDescription(id, svc.LegacyId, svc.Name, svc.IsTransformerRated));
                        }

                        // meter labels
                        b.OwnsOne(x => x.MeterVoltageLabels).HasData(new
                        {
                            ServiceDescriptionId = id,
                            Phase1 = svc.MeterVoltageLabels.Phase1,
                            Phase2 = svc.MeterVoltageLabels.Phase2,
                            Phase3 = svc.MeterVoltageLabels.Phase3
                        });
                        // Owned values have no key of their own, so each seed row names the
                        // owner's key in ServiceDescriptionId, the shadow key EF gives the owned
                        // type, alongside the three phase labels.
                        b.OwnsOne(x => x.MeterCurrentLabels).HasData(new
                        {
                            ServiceDescriptionId = id,
                            Phase1 = svc.MeterCurrentLabels.Phase1,
                            Phase2 = svc.MeterCurrentLabels.Phase2,
                            Phase3 = svc.MeterCurrentLabels.Phase3
                        });
                        b.OwnsOne(x => x.CtPrimaryLabels).HasData(new
                        {
                            ServiceDescriptionId = id,
                            Phase1 = svc.CtPrimaryLabels.Phase1,
                            Phase2 = svc.CtPrimaryLabels.Phase2,
                            Phase3 = svc.CtPrimaryLabels.Phase3
                        });
                        // The CT and PT primary and secondary labels follow the same pattern. A
                        // description missing any of these label objects in the JSON makes the
                        // property read throw NullReferenceException.
                        b.OwnsOne(x => x.CtSecondaryLabels).HasData(new
                        {
                            ServiceDescriptionId = id,
                            Phase1 = svc.CtSecondaryLabels.Phase1,
                            Phase2 = svc.CtSecondaryLabels.Phase2,
                            Phase3 = svc.CtSecondaryLabels.Phase3
                        });
                        b.OwnsOne(x => x.PtPrimaryLabels).HasData(new
                        {
                            ServiceDescriptionId = id,
                            Phase1 = svc.PtPrimaryLabels.Phase1,
                            Phase2 = svc.PtPrimaryLabels.Phase2,
                            Phase3 = svc.PtPrimaryLabels.Phase3
                        });
                        b.OwnsOne(x => x.PtSecondaryLabels).HasData(new
                        {
                            ServiceDescriptionId = id,
                            Phase1 = svc.PtSecondaryLabels.Phase1,
                            Phase2 = svc.PtSecondaryLabels.Phase2,
                            Phase3 = svc.PtSecondaryLabels.Phase3
                        });

                        // init meter voltage
                        var mtrVltTbl = b.OwnsOne(x => x.MeterVoltage);
                        // MeterVoltage holds only the three nested phasors, so its own seed row
                        // carries just the owner key; the nested rows below attach to this row.
                        mtrVltTbl.HasData(new { ServiceDescriptionId = id });
                        // Nested phasors are keyed by PhaseVectorMappingServiceDescriptionId, a
                        // name formed from their owner type and that owner's key; each row copies
                        // the magnitude and phase of one phase.
                        mtrVltTbl.OwnsOne(x => x.Phase1).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.MeterVoltage.Phase1.Magnitude,
                            Phase = svc.MeterVoltage.Phase1.Phase,
                        });
                        mtrVltTbl.OwnsOne(x => x.Phase2).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.MeterVoltage.Phase2.Magnitude,
                            Phase = svc.MeterVoltage.Phase2.Phase,
                        });
                        mtrVltTbl.OwnsOne(x => x.Phase3).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.MeterVoltage.Phase3.Magnitude,
                            Phase = svc.MeterVoltage.Phase3.Phase,
                        });

                        // init meter current
                        var mtrAmpTbl = b.OwnsOne(x => x.MeterCurrent);
                        // Meter current repeats the voltage layout: an owner-key row, then one
                        // magnitude and phase row per phase.
                        mtrAmpTbl.HasData(new { ServiceDescriptionId = id });
                        mtrAmpTbl.OwnsOne(x => x.Phase1).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.MeterCurrent.Phase1.Magnitude,
                            Phase = svc.MeterCurrent.Phase1.Phase,
                        });
                        mtrAmpTbl.OwnsOne(x => x.Phase2).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.MeterCurrent.Phase2.Magnitude,
                            Phase = svc.MeterCurrent.Phase2.Phase,
                        });
                        mtrAmpTbl.OwnsOne(x => x.Phase3).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.MeterCurrent.Phase3.Magnitude,
                            Phase = svc.MeterCurrent.Phase3.Phase,
                        });

                        // init drive voltage
                        var drvVltTbl = b.OwnsOne(x => x.DriveVoltage);
                        // Drive voltage and current take their values from DriveVoltage and
                        // DriveCurrent in the JSON, kept apart from the meter values above.
                        drvVltTbl.HasData(new { ServiceDescriptionId = id });
                        drvVltTbl.OwnsOne(x => x.Phase1).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.DriveVoltage.Phase1.Magnitude,
                            Phase = svc.DriveVoltage.Phase1.Phase,
                        });
                        drvVltTbl.OwnsOne(x => x.Phase2).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.DriveVoltage.Phase2.Magnitude,
                            Phase = svc.DriveVoltage.Phase2.Phase,
                        });
                        drvVltTbl.OwnsOne(x => x.Phase3).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.DriveVoltage.Phase3.Magnitude,
                            Phase = svc.DriveVoltage.Phase3.Phase,
                        });

                        // init drive current
                        var drvAmpTbl = b.OwnsOne(x => x.DriveCurrent);
                        drvAmpTbl.HasData(new { ServiceDescriptionId = id });
                        drvAmpTbl.OwnsOne(x => x.Phase1).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.DriveCurrent.Phase1.Magnitude,
                            Phase = svc.DriveCurrent.Phase1.Phase,
                        });
                        drvAmpTbl.OwnsOne(x => x.Phase2).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.DriveCurrent.Phase2.Magnitude,
                            Phase = svc.DriveCurrent.Phase2.Phase,
                        });
                        drvAmpTbl.OwnsOne(x => x.Phase3).HasData(new
                        {
                            PhaseVectorMappingServiceDescriptionId = id,
                            Magnitude = svc.DriveCurrent.Phase3.Magnitude,
                            Phase = svc.DriveCurrent.Phase3.Phase,
                        });
                    });
                }
            }

            // join table
            modelBuilder.Entity("ServiceDescriptionServiceType", lnk =>
            {
                // Builds one link row for each ANSI service type and each definition it lists,
                // looking up the description id by legacy id. A definition absent from
                // services.json makes the dictionary indexer throw KeyNotFoundException. IEC types
                // get no rows here, since descriptions reach them through IecServiceType.
                foreach (var form in ansiForms.Values)
                {
                    foreach (var svc in form.Services)
                    {
                        foreach(var defn in svc.Definitions)
                        {
                            // The entity name ServiceDescriptionServiceType and the columns
                            // AnsiServiceDescriptionsId and AnsiServiceTypesId are the ones EF
                            // derives from the AnsiServiceTypes and AnsiServiceDescriptions
                            // navigations, so renaming either navigation breaks these rows.
                            lnk.HasData(new
                            {
                                AnsiServiceDescriptionsId = serviceDescriptions[defn],
                                AnsiServiceTypesId = svc.Id
                            });
                        }
                    }

                }
            });

            // MTA15Z services are loaded last; they reuse the assembly and serializer and add
            // their own service types and link rows to the same tables.
            LoadMta15zServices(assembly, modelBuilder, serializer);
        }

        /// <summary>
        /// Reads a JSON listing that maps service file names to description ids, parses each
        /// matching .SRV resource into a ServiceDefinition, and seeds a description, a per-form
        /// MTA15Z service type and a link between the two.
        /// </summary>
        private static void LoadMta15zServices(Assembly modelAssembly, ModelBuilder modelBuilder, JsonSerializer serializer)
        { 
            Dictionary<string, long> svcList;
            using (var stream = modelAssembly.GetManifestResourceStream("ObveDex.Data.Resources.ServiceFiles.MTA15Z.listing.json"))
            using (var jr = new JsonTextReader(new StreamReader(stream)))
            {
                // Keys are file names without the .SRV suffix; values become ServiceDescription
                // ids, so they must not clash with ids from services.json.
                svcList = serializer.Deserialize<Dictionary<string, long>>(jr);
            }
            
            // Tracks which MTA15Z service type ids have been seeded, so services that share a
            // meter form also share one type row.
            var loadedServices = new HashSet<long>();
            foreach (var svc in svcList)
            {
                // For a listing key K the resource read is
                // ObveDex.Data.Resources.ServiceFiles.MTA15Z.K.SRV; a key with no matching
                // embedded file leaves the stream null, and the reader constructor throws.
                var fname = $"ObveDex.Data.Resources.ServiceFiles.MTA15Z.{svc.Key}.SRV";

                // Writes each file name to the trace listeners before parsing, so a parse failure
                // can be matched to the last name logged.
                Trace.WriteLine($"Loading service file:  {fname}");
                Data.Model.Services.ServiceDefinition svcDef;
                using (var stream = modelAssembly.GetManifestResourceStream(fname))
                using (var reader = new StreamReader(stream))
                {
                    // The file is parsed fully inside the using blocks; only the resulting
                    // ServiceDefinition is used after stream and reader are closed.
                    svcDef = new Data.Model.Services.ServiceDefinition(reader);
                }
                // The listing key serves as the description's legacy id, and its value as the
                // description's primary key.
                MakeService(modelBuilder, svc.Value, svc.Key, svcDef);
                // Type ids are offset from 3000 by meter form: a file whose MeterForm is 9 links
                // to type 3009, which it shares with every other file of form 9.
                var svcTypeId = MTA15Z_SERVICE_ID_BASE + svcDef.MeterForm;
                // Only the first file of each form seeds the type row; later files of that form go
                // straight to the link below.
                if (!loadedServices.Contains(svcTypeId))
                {
                    // add the service type entity
                    modelBuilder.Entity<ServiceType>(st =>
                    {
                        // add the zta service
                        st.HasData(new ServiceType(id: svcTypeId,
                                                    meterForm: svcDef.MeterForm,
                                                    standards: ObveDex.Model.StandardsBody.ANSI,
                                                    name: "MTA15Z",
                                                    description: string.Empty));
                    });

                    loadedServices.Add(svcTypeId);
                    
                }

                // and link it to the service type
                modelBuilder.Entity("ServiceDescriptionServiceType", lnk =>
                {
                    // Each file adds one link row joining its description id to its form's type,
                    // through the same join entity as the ANSI links.
                    lnk.HasData(new { AnsiServiceDescriptionsId = svc.Value, AnsiServiceTypesId = svcTypeId });
                });
            }
        }

        /// <summary>
        /// Added to a meter form number to give the MTA15Z service type id; the sum must stay clear
        /// of ids used for ANSI and IEC types.
        /// </summary>
        private const long MTA15Z_SERVICE_ID_BASE = 3000;  

        /// <summary>
        /// Seeds one ServiceDescription and its owned labels and phasors from a parsed service
        /// file. Phases missing from the file's power-pair, CT or PT tables fall back to
        /// MeteredPhase.None for labels and 0 for magnitudes and angles.
        /// </summary>
        private static void MakeService(ModelBuilder modelBuilder, long id, string fname, Data.Model.Services.ServiceDefinition svc)
        {
            modelBuilder.Entity<ServiceDescription>(b =>
            {
                // Appends " (MTA15Z)" to the description and trims the result: a null description
                // gives " (MTA15Z)", then "(MTA15Z)".
                var descr = $"{svc.Description ?? string.Empty} (MTA15Z)";
                // Uses the file name as legacy id and passes no IEC id, so MTA15Z descriptions are
                // linked to types only through the ANSI join.
                b.HasData(new ServiceDescription(id, fname, descr.Trim(), svc.IsTransformerRated));

                // meter labels
                b.OwnsOne(x => x.MeterVoltageLabels).HasData(new
                {
                    ServiceDescriptionId = id,
                    Phase1 = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.A]?.Voltage.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase2 = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.B]?.Voltage.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase3 = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.C]?.Voltage.MeteredPhases ?? ObveDex.Model.MeteredPhase.None
                });
                // Current labels come from the Current part of the same power pair as the voltage
                // labels. Only the pair itself is null-checked, so a pair that is present must
                // carry both Voltage and Current.
                b.OwnsOne(x => x.MeterCurrentLabels).HasData(new
                {
                    ServiceDescriptionId = id,
                    Phase1 = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.A]?.Current.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase2 = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.B]?.Current.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase3 = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.C]?.Current.MeteredPhases ?? ObveDex.Model.MeteredPhase.None
                });
                // CT labels are read per phase from CtTable; PrimaryInputLabel feeds the primary
                // labels here and SecondaryInputLabel the secondary labels below.
                b.OwnsOne(x => x.CtPrimaryLabels).HasData(new
                {
                    ServiceDescriptionId = id,
                    Phase1 = svc.CtTable[ObveDex.Model.PhaseIndex.A]?.PrimaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase2 = svc.CtTable[ObveDex.Model.PhaseIndex.B]?.PrimaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase3 = svc.CtTable[ObveDex.Model.PhaseIndex.C]?.PrimaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None
                });
                b.OwnsOne(x => x.CtSecondaryLabels).HasData(new
                {
                    ServiceDescriptionId = id,
                    Phase1 = svc.CtTable[ObveDex.Model.PhaseIndex.A]?.SecondaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase2 = svc.CtTable[ObveDex.Model.PhaseIndex.B]?.SecondaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase3 = svc.CtTable[ObveDex.Model.PhaseIndex.C]?.SecondaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None
                });
                // PT labels repeat the CT mapping using PtTable.
                b.OwnsOne(x => x.PtPrimaryLabels).HasData(new
                {
                    ServiceDescriptionId = id,
                    Phase1 = svc.PtTable[ObveDex.Model.PhaseIndex.A]?.PrimaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase2 = svc.PtTable[ObveDex.Model.PhaseIndex.B]?.PrimaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase3 = svc.PtTable[ObveDex.Model.PhaseIndex.C]?.PrimaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None
                });
                b.OwnsOne(x => x.PtSecondaryLabels).HasData(new
                {
                    ServiceDescriptionId = id,
                    Phase1 = svc.PtTable[ObveDex.Model.PhaseIndex.A]?.SecondaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase2 = svc.PtTable[ObveDex.Model.PhaseIndex.B]?.SecondaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None,
                    Phase3 = svc.PtTable[ObveDex.Model.PhaseIndex.C]?.SecondaryInputLabel.MeteredPhases ?? ObveDex.Model.MeteredPhase.None
                });

                // meter analog values
                var mtrVltTbl = b.OwnsOne(x => x.MeterVoltage);
                // Each meter phasor holder gets its owner-key row before its nested phase rows are
                // seeded.
                mtrVltTbl.HasData(new { ServiceDescriptionId = id });

                var mtrAmpTbl = b.OwnsOne(x => x.MeterCurrent);
                mtrAmpTbl.HasData(new { ServiceDescriptionId = id });

                // Power pair A gives meter voltage Phase1, B gives Phase2 and C gives Phase3; a
                // missing pair seeds magnitude 0 and angle 0.
                mtrVltTbl.OwnsOne(x => x.Phase1).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.A]?.VoltageValue ?? 0,
                    Phase = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.A]?.VoltageAngle ?? 0,
                });
                mtrVltTbl.OwnsOne(x => x.Phase2).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.B]?.VoltageValue ?? 0,
                    Phase = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.B]?.VoltageAngle ?? 0,
                });
                mtrVltTbl.OwnsOne(x => x.Phase3).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.C]?.VoltageValue ?? 0,
                    Phase = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.C]?.VoltageAngle ?? 0,
                });
                // Meter current uses CurrentValue and CurrentAngle from the same pairs, with the
                // same fallback to 0.
                mtrAmpTbl.OwnsOne(x => x.Phase1).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.A]?.CurrentValue ?? 0,
                    Phase = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.A]?.CurrentAngle ?? 0,
                });
                mtrAmpTbl.OwnsOne(x => x.Phase2).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.B]?.CurrentValue ?? 0,
                    Phase = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.B]?.CurrentAngle ?? 0,
                });
                mtrAmpTbl.OwnsOne(x => x.Phase3).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.C]?.CurrentValue ?? 0,
                    Phase = svc.DefinedPowerPairs[ObveDex.Model.PhaseIndex.C]?.CurrentAngle ?? 0,
                });

                // init drive voltage
                var drvVltTbl = b.OwnsOne(x => x.DriveVoltage);
                // Drive values come from LoadBoxSetup with no null checks, so every service file
                // must supply load-box voltages and currents for all three phases, or seeding
                // throws.
                drvVltTbl.HasData(new { ServiceDescriptionId = id });
                drvVltTbl.OwnsOne(x => x.Phase1).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.LoadBoxSetup.Voltages.Phase1.Magnitude,
                    Phase = svc.LoadBoxSetup.Voltages.Phase1.Phase,
                });
                drvVltTbl.OwnsOne(x => x.Phase2).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.LoadBoxSetup.Voltages.Phase2.Magnitude,
                    Phase = svc.LoadBoxSetup.Voltages.Phase2.Phase,
                });
                drvVltTbl.OwnsOne(x => x.Phase3).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.LoadBoxSetup.Voltages.Phase3.Magnitude,
                    Phase = svc.LoadBoxSetup.Voltages.Phase3.Phase,
                });

                // init drive current
                var drvAmpTbl = b.OwnsOne(x => x.DriveCurrent);
                drvAmpTbl.HasData(new { ServiceDescriptionId = id });
                drvAmpTbl.OwnsOne(x => x.Phase1).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.LoadBoxSetup.Currents.Phase1.Magnitude,
                    Phase = svc.LoadBoxSetup.Currents.Phase1.Phase,
                });
                drvAmpTbl.OwnsOne(x => x.Phase2).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.LoadBoxSetup.Currents.Phase2.Magnitude,
                    Phase = svc.LoadBoxSetup.Currents.Phase2.Phase,
                });
                drvAmpTbl.OwnsOne(x => x.Phase3).HasData(new
                {
                    PhaseVectorMappingServiceDescriptionId = id,
                    Magnitude = svc.LoadBoxSetup.Currents.Phase3.Magnitude,
                    Phase = svc.LoadBoxSetup.Currents.Phase3.Phase,
                });
            });
        }
        #endregion
     
        #region tests
        /// <summary>
        /// Seeds two factory integrated-site test setups as anonymous objects, so every column, Id
        /// and Created included, is set by name; the names must match the entity's mapped
        /// properties exactly.
        /// </summary>
        private static void SeedIstSetupsDefinitions(ModelBuilder builder)
        {
            builder.Entity<IntegratedSiteTestSetup>(b =>
            {
                // The two setups differ only in Id, Name and DoCtBurdenMeasure, which is false for
                // the first and true for the second. Both run 30-second customer-load and overall
                // tests with a CT ratio test and a 15-minute demand interval.
                b.HasData(new
                {
                    Id = IntegratedSiteTestSetup.DEFAULT,
                    Created = cTime, 
                    Name = "Default 1", 
                    IsFactory = true,
                    IsEnabled = true,
                    DoCustomerLoadTest = true, 
                    TestTime = TimeSpan.FromSeconds(30), 
                    TestRevs = 0,
                    EnergyTestMode = ObveDex.Model.EnergyMode.SampledRms, 
                    DoDemandTest = false, 
                    DemandInterval = TimeSpan.FromMinutes(15), 
                    SyncToTimeClock = false, 
                    DoOverallTest = true, 
                    CtTestMode = ObveDex.Model.TransformerTestMode.BurdenPlusRatio, 
                    CtMaxBurden = 0.0, 
                    DoCtRatioTest = true, 
                    PtTestMode = ObveDex.Model.TransformerTestMode.BurdenPlusRatio, 
                    PtMaxBurden = 0.0, 
                    DoCtBurdenMeasure = false, 
                    DoPtRatioTest = false, 
                    DoPtBurdenMeasure = false,
                    DoPhantomLoadTest = false
                
                },
                new
                {
                    Id = IntegratedSiteTestSetup.DEFAULT2,
                    Created = cTime,
                    Name = "Default 2",
                    IsFactory = true,
                    IsEnabled = true,
                    DoCustomerLoadTest = true,
                    TestTime = TimeSpan.FromSeconds(30),
                    TestRevs = 0,
                    EnergyTestMode = ObveDex.Model.EnergyMode.SampledRms,
                    DoDemandTest = false,
                    DemandInterval = TimeSpan.FromMinutes(15),
                    SyncToTimeClock = false,
                    DoOverallTest = true,
                    CtTestMode = ObveDex.Model.TransformerTestMode.BurdenPlusRatio,
                    CtMaxBurden = 0.0,
                    DoCtRatioTest = true,
                    PtTestMode = ObveDex.Model.TransformerTestMode.BurdenPlusRatio,
                    PtMaxBurden = 0.0,
                    DoCtBurdenMeasure = true,
                    DoPtRatioTest = false,
                    DoPtBurdenMeasure = false,
                    DoPhantomLoadTest = false
                });
            });
        }

        /// <summary>
        /// Seeds four factory phantom-load setups, each with three owned tests: full load at power
        /// factor 1, full load at 0.5, and light load at one tenth of the rated current (2.5 A
        /// gives 0.25 A).
        /// </summary>
        private static void SeedPlSetupsDefinitions(ModelBuilder builder)
        {
            // One counter numbers the owned tests across all setups, giving ids 1–3 to the 2.5 A
            // setup, 4–6 to 5 A, 7–9 to 30 A and 10–12 to 50 A. HasData needs these keys
            // explicitly even though the key is generated on add for new rows. Inserting a test
            // changes the ids of every test after it.
            var testId = 1L;
            builder.Entity<PhantomLoadSetup>(b =>
            {
                // ------------------------
                // 2.5 AMP
                // ------------------------
                b.HasData(new PhantomLoadSetup(PhantomLoadSetup.DEFAULT_2A, cTime, "ANSI 2.5 AMP FL, PF, LL", true, true));
                // Owned test rows name their setup through PhantomLoadSetupId, the foreign key
                // configured in ConfigureTestDataEntities; TestIndex numbers the tests 1 to 3
                // within each setup.
                b.OwnsMany(x => x.Tests)
                    .HasData(new 
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_2A,
                        TestIndex = 1,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "FL",
                        Voltage = 120.0,
                        Current = 2.5,
                        PowerFactor = 1.0,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    },
                    new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_2A,
                        TestIndex = 2,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "FL PF",
                        Voltage = 120.0,
                        Current = 2.5,
                        PowerFactor = 0.5,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    },
                    new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_2A,
                        TestIndex = 3,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "LL",
                        Voltage = 120.0,
                        Current = 0.25,
                        PowerFactor = 1.0,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    }
                );

                // ------------------------
                // 5 AMP
                // ------------------------
                b.HasData(new PhantomLoadSetup(PhantomLoadSetup.DEFAULT_5A, cTime, "ANSI 5.0 AMP FL, PF, LL", true, true));
                // The 5 A set mirrors the 2.5 A set, with 5.0 A full load and 0.5 A light load.
                b.OwnsMany(x => x.Tests)
                    .HasData(new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_5A,
                        TestIndex = 1,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "FL",
                        Voltage = 120.0,
                        Current = 5.0,
                        PowerFactor = 1.0,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    },
                    new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_5A,
                        TestIndex = 2,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "FL PF",
                        Voltage = 120.0,
                        Current = 5.0,
                        PowerFactor = 0.5,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    },
                    new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_5A,
                        TestIndex = 3,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "LL",
                        Voltage = 120.0,
                        Current = 0.5,
                        PowerFactor = 1.0,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    }
                );


                // ------------------------
                // 30 AMP
                // ------------------------
                b.HasData(new PhantomLoadSetup(PhantomLoadSetup.DEFAULT_30A, cTime, "ANSI 30 AMP FL, PF, LL", true, true));
                // 30 A full load and 3.0 A light load; the ids continue at 7.
                b.OwnsMany(x => x.Tests)
                    .HasData(new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_30A,
                        TestIndex = 1,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "FL",
                        Voltage = 120.0,
                        Current = 30.0,
                        PowerFactor = 1.0,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    },
                    new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_30A,
                        TestIndex = 2,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "FL PF",
                        Voltage = 120.0,
                        Current = 30.0,
                        PowerFactor = 0.5,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    },
                    new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_30A,
                        TestIndex = 3,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "LL",
                        Voltage = 120.0,
                        Current = 3.0,
                        PowerFactor = 1.0,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    }
                );

                // ------------------------
                // 50 AMP
                // ------------------------
                b.HasData(new PhantomLoadSetup(PhantomLoadSetup.DEFAULT_50A, cTime, "ANSI 50 AMP FL, PF, LL", true, true));
                // 50 A full load and 5.0 A light load, taking ids 10 to 12.
                b.OwnsMany(x => x.Tests)
                    .HasData(new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_50A,
                        TestIndex = 1,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "FL",
                        Voltage = 120.0,
                        Current = 50.0,
                        PowerFactor = 1.0,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    },
                    new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_50A,
                        TestIndex = 2,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "FL PF",
                        Voltage = 120.0,
                        Current = 50.0,
                        PowerFactor = 0.5,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    },
                    new
                    {
                        Id = testId++,
                        PhantomLoadSetupId = PhantomLoadSetup.DEFAULT_50A,
                        TestIndex = 3,
                        Phases = ObveDex.Model.PhaseSet.All,
                        Label = "LL",
                        Voltage = 120.0,
                        Current = 5.0,
                        PowerFactor = 1.0,
                        PfLead = false,
                        Pulses = 10,
                        Time = TimeSpan.FromSeconds(30),
                        Rotation = ObveDex.Model.PhaseRotation.ABC,
                        EnergyMode = ObveDex.Model.EnergyMode.SampledRms,
                        Deliver = true,
                        WeightValue = 1.0,
                        MeterTestErrorLimits = 1.0
                    }
                );
            });
        }

        #endregion

        #region database test data
        /// <summary>
        /// Sets up the string discriminators for meter and component tests and the keys of the
        /// owned collections under phantom-load setups and ratio tests.
        /// </summary>
        private void ConfigureTestDataEntities(ModelBuilder modelBuilder)
        {
            // Registers MasterTestRecord with default conventions.
            modelBuilder.Entity<MasterTestRecord>();

            // setup test setups
            modelBuilder.Entity<PhantomLoadSetup>()
                        .OwnsMany(s => s.Tests);

            // Owned tests get a shadow PhantomLoadSetupId foreign key and a shadow long Id key
            // generated on add; these names match the properties used by the seed rows in
            // SeedPlSetupsDefinitions.
            modelBuilder.Entity<PhantomLoadSetup>().OwnsMany(s => s.Tests, d =>
            {
                d.WithOwner().HasForeignKey("PhantomLoadSetupId");
                d.Property<long>("Id").ValueGeneratedOnAdd();
                d.HasKey("Id");
            });


            // ----------------------------------
            // Meter Test config

            // discriminate the meter test
            modelBuilder.Entity<MeterTest>()
                        .HasDiscriminator<string>("TestType");

            // ----------------------------------
            // Component Test config

            // discriminate the component test
            modelBuilder.Entity<PrmComponentTest>()
                        .HasDiscriminator<string>("ComponenetTestType");
            // The voltage and current phasors have no column of their own, so they are required
            // to always be created with their row.
            modelBuilder.Entity<PrmMeterComponentTest>().Navigation(x => x.Voltage).IsRequired();
            modelBuilder.Entity<PrmMeterComponentTest>().Navigation(x => x.Current).IsRequired();



            // ----------------------------------
            // CT Ratio Test config
            // We have to configure the One-To-Many manually because it seems to not work with the concept of Assosiated vs Owned relationship
            modelBuilder.Entity<CtRatioTestMaster>().OwnsMany(t => t.Details, d =>
            {
                // Ratio-test details are an owned collection keyed by a shadow long Id, with a
                // shadow CtRatioTestMasterId foreign key back to the master row.
                d.WithOwner().HasForeignKey("CtRatioTestMasterId");
                d.Property<long>("Id");
                d.HasKey("Id");
            });
            // ----------------------------------

            // ----------------------------------
            // PT Ratio Test config
            // We have to configure the One-To-Many manually because it seems to not work with the concept of Assosiated vs Owned relationship
            modelBuilder.Entity<PtRatioTestMaster>().OwnsMany(t => t.Details, d =>
            {
                // PT ratio details use the same layout with PtRatioTestMasterId.
                d.WithOwner().HasForeignKey("PtRatioTestMasterId");
                d.Property<long>("Id");
                d.HasKey("Id");
            });
            // ----------------------------------
        }



        /// <summary>
        /// The constraint limits callers to entity types derived from ConcurentEntityBase.
        /// </summary>
        private static void SetConcurrencyToken<E>(ModelBuilder modelBuilder)
            where E : ConcurentEntityBase
        {
            // the reason i made this a method was so I could change the
            // implementation of this in one place.
        }


        #endregion database test data

    }
}
