/*
 * Copies records that exist only in a source TordeniaDbContext into a destination
 * TordeniaDbContext, entity family by entity family. Every step follows the same pattern. A
 * MergeLinker is built over the matching source and destination DbSets with one or more named
 * MergeFilter properties, and Link is called. The source-only entities in UniqueEntitesFromSource
 * are copied with EntityCopier, and references on each copy are repointed at destination rows
 * before adding and saving. Merge fixes the order so that rows referenced by later steps
 * (manufacturers, equipment versions, setups, sites, master test records, test groups) already
 * exist in the destination. Each step runs in its own destination transaction, so a failure rolls
 * back only that step while earlier steps stay committed.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.Entities.Tests.TransformerTests;

namespace ObveDex.Data.EfCore.Merge
{
    /// <summary>
    /// Holds the two contexts it merges between and disposes both of them, so it owns whatever
    /// contexts are assigned to it.
    /// </summary>
    [Obsolete]
    public class TordeniaDbMasterMerger: IDisposable
    {
        /// <summary>
        /// Read-only side of the merge; every step queries it, and no step adds to it or saves it.
        /// </summary>
        public TordeniaDbContext SourceContext { get; set; }
        /// <summary>
        /// Receives every copied entity; each merge step opens its own transaction on this
        /// context's database.
        /// </summary>
        public TordeniaDbContext DestinationContext { get; set; }

        /// <summary>
        /// Leaves both contexts null; SourceContext and DestinationContext must be assigned before
        /// Merge is called, because every step dereferences them.
        /// </summary>
        public TordeniaDbMasterMerger()
        {

        }

        /// <summary>
        /// Takes ownership of both contexts, which are disposed together with this merger.
        /// </summary>
        public TordeniaDbMasterMerger(TordeniaDbContext source, TordeniaDbContext destination)
        {
            SourceContext = source;
            DestinationContext = destination;
        }

        /// <summary>
        /// The order matters: manufacturers come before meters, CTs and PTs, which look
        /// manufacturers up in the destination. Phantom load setups come before general test
        /// setups, which link to them by Id. Sites come after setups and equipment versions, which
        /// they link to. Master test records come after sites, test groups after master test
        /// records, and meter tests last, because they Find their groups and records in the
        /// destination by key. A step that throws stops the sequence, and the earlier steps remain
        /// committed.
        /// </summary>
        public void Merge()
        {
            MergeCompManufaturers();
            MergeMeters();
            MergeCTs();
            MergePTs();

            MergePhantomLoadSetups();
            MergeGeneralTestSetups();
            MergeSites();
            MergeMasterTestRecords();

            MergeTestGroups();

            MergeMeterTests();
        }

        void MergeMeters()
        {
            // All writes in this step share one transaction, so the meters saved first and the
            // versions saved later are committed or rolled back together.
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    List<MeterAccuracyClass> sourceAccClasses = SourceContext.MeterAccuracyClasses.ToList();
                    List<MeterAccuracyClass> destAccClasses = DestinationContext.MeterAccuracyClasses.ToList();

                    List<Entities.Sites.Services.MeterForm> sourceForms = SourceContext.MeterForms.ToList();
                    List<Entities.Sites.Services.MeterForm> destForms = DestinationContext.MeterForms.ToList();

                    DbSet<MeterVersion> src = SourceContext.MeterVersions;
                    DbSet<MeterVersion> dst = DestinationContext.MeterVersions;

                    // Meter versions are matched by Id; this linker's result is not read again in
                    // this method.
                    var mv = new MergeLinker<MeterVersion>(src, dst) { Filters = { new MergeFilter<MeterVersion>("Id") } };
                    mv.Link();


                    DbSet<Meter> srcSet1 = SourceContext.Meters;
                    DbSet<Meter> dstSet1 = DestinationContext.Meters;

                    // Meters are matched by Id, so any source meter whose Id is absent from the
                    // destination ends up in UniqueEntitesFromSource.
                    var m = new MergeLinker<Meter>(srcSet1, dstSet1) { Filters = { new MergeFilter<Meter>("Id") } };
                    m.Link();

                    // Manufacturers are matched by Name rather than Id. MergeCompManufaturers runs
                    // earlier in Merge, so every source manufacturer name should already have a
                    // destination row to link to.
                    var cm = new MergeLinker<ComponentManufacturer>(SourceContext.ComponentManufacturers, DestinationContext.ComponentManufacturers);
                    cm.Filters.Add(new MergeFilter<ComponentManufacturer>("Name"));
                    cm.Link();

                    List<Meter> metersToAdd = EntityCopier<Meter>.CreateCopyList(m.UniqueEntitesFromSource);
                    foreach (Meter meter in metersToAdd)
                    {
                        // Swaps the copy's source manufacturer for the destination manufacturer
                        // that the Name match paired it with, so the new meter does not reference
                        // a source-context entity.
                        meter.Manufacturer = cm.GetLinked(meter.Manufacturer);
                    }

                    DestinationContext.Meters.AddRange(metersToAdd);
                    // The meters are saved before their versions are built, so the meter rows
                    // exist in the destination when the version rows that belong to them are
                    // added.
                    DestinationContext.SaveChanges();
                    foreach (Meter copy in metersToAdd)
                    {
                        // DoVersionBuild produces LatestVersion, which the next lines and the
                        // later AddRange read.
                        copy.DoVersionBuild();

                        // The accuracy class is resolved by Label and the meter form by Id against
                        // the destination. First throws InvalidOperationException when the
                        // destination has no row with that Label or Id, which rolls back the whole
                        // meter step.
                        copy.LatestVersion.AccuracyClass = DestinationContext.MeterAccuracyClasses.First(c => c.Label == copy.LatestVersion.AccuracyClass.Label);
                        copy.LatestVersion.MeterForm = DestinationContext.MeterForms.First(c => c.Id == copy.LatestVersion.MeterForm.Id);
                    }

                    // Collects one LatestVersion per copied meter; these are added as separate
                    // MeterVersion rows in a second save.
                    List<MeterVersion> toadd = metersToAdd.Select(c => c.LatestVersion).ToList();
                    DestinationContext.MeterVersions.AddRange(toadd);
                    DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    // Undoes this step's uncommitted writes and rethrows, which stops Merge before
                    // any later step runs.
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergeCompManufaturers()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    //source to destination
                    DbSet<ComponentManufacturer> srcSet = SourceContext.ComponentManufacturers;
                    DbSet<ComponentManufacturer> dstSet = DestinationContext.ComponentManufacturers;

                    // Manufacturers are compared by Name only, so a source manufacturer is copied
                    // only when no destination manufacturer has the same Name. Two source rows
                    // with an equal Name are treated alike by the linker.
                    var mergeLinker = new MergeLinker<ComponentManufacturer>(srcSet, dstSet);
                    mergeLinker.Filters.Add(new MergeFilter<ComponentManufacturer>("Name"));
                    mergeLinker.Link();

                    // Only the source-only manufacturers are copied; manufacturers that already
                    // exist by Name are left untouched in the destination.
                    List<ComponentManufacturer> toadd = EntityCopier<ComponentManufacturer>.CreateCopyList(mergeLinker.UniqueEntitesFromSource);

                    DestinationContext.ComponentManufacturers.AddRange(toadd);
                    DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergeCTs()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    List<CtAccuracyClass> srcSrcAccClasses = SourceContext.CurrentTransformerAccuracyClasses.ToList();
                    List<CtAccuracyClass> srcDstAccClasses = DestinationContext.CurrentTransformerAccuracyClasses.ToList();

                    List<CtBurdenClass> srcSrcBurClasses = SourceContext.CurrentTransformerBurdenClasses.ToList();
                    List<CtBurdenClass> srcDstBurClasses = DestinationContext.CurrentTransformerBurdenClasses.ToList();
                    DbSet<CurrentTransformerVersion> src = SourceContext.CurrentTransformerVersions;
                    DbSet<CurrentTransformerVersion> dst = DestinationContext.CurrentTransformerVersions;

                    var mv = new MergeLinker<CurrentTransformerVersion>(src, dst) { Filters = { new MergeFilter<CurrentTransformerVersion>("Id") } };
                    mv.Link();


                    //source to destination  
                    DbSet<CurrentTransformer> srcSet1 = SourceContext.CurrentTransformers;
                    DbSet<CurrentTransformer> dstSet1 = DestinationContext.CurrentTransformers;

                    // Current transformers are matched by Id; only source CTs whose Id is missing
                    // from the destination are copied below.
                    var ct = new MergeLinker<CurrentTransformer>(srcSet1, dstSet1) { Filters = { new MergeFilter<CurrentTransformer>("Id") } };
                    ct.Link();

                    var cm = new MergeLinker<ComponentManufacturer>(SourceContext.ComponentManufacturers, DestinationContext.ComponentManufacturers);
                    cm.Filters.Add(new MergeFilter<ComponentManufacturer>("Name"));
                    cm.Link();

                    List<CurrentTransformer> ctToAdd = EntityCopier<CurrentTransformer>.CreateCopyList(ct.UniqueEntitesFromSource);
                    foreach (CurrentTransformer copy in ctToAdd)
                    {
                        // Looks up the destination manufacturer through the Links map, keyed by
                        // the copy's manufacturer reference. The lookup relies on that reference
                        // being the same source entity the Name linker saw.
                        copy.Manufacturer = cm.Links[copy.Manufacturer];
                    }

                    DestinationContext.CurrentTransformers.AddRange(ctToAdd);
                    // The CT rows are saved first, and then the versions built for them are added
                    // in the second save.
                    DestinationContext.SaveChanges();
                    foreach (CurrentTransformer copy in ctToAdd)
                    {
                        copy.DoVersionBuild();
                        // Accuracy and burden classes are matched to destination rows by Label. A
                        // label with no destination row makes First throw, and the whole CT step
                        // is rolled back.
                        copy.LatestVersion.AccuracyClass = DestinationContext.CurrentTransformerAccuracyClasses.First(c => c.Label == copy.LatestVersion.AccuracyClass.Label);
                        copy.LatestVersion.BurdenClass = DestinationContext.CurrentTransformerBurdenClasses.First(c => c.Label == copy.LatestVersion.BurdenClass.Label);
                    }

                    List<CurrentTransformerVersion> toadd = ctToAdd.Select(c => c.LatestVersion).ToList();
                    DestinationContext.CurrentTransformerVersions.AddRange(toadd);
                    DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergePTs()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    List<PtAccuracyClass> srcSrcAccClasses = SourceContext.PotentialTransformerAccuracyClasses.ToList();
                    List<PtAccuracyClass> srcDstAccClasses = DestinationContext.PotentialTransformerAccuracyClasses.ToList();

                    List<PtBurdenClass> srcSrcBurClasses = SourceContext.PotentialTransformerBurdenClasses.ToList();
                    List<PtBurdenClass> srcDstBurClasses = DestinationContext.PotentialTransformerBurdenClasses.ToList();

                    DbSet<PotentialTransformerVersion> src = SourceContext.PotentialTransformerVersions;
                    DbSet<PotentialTransformerVersion> dst = DestinationContext.PotentialTransformerVersions;

                    var mv = new MergeLinker<PotentialTransformerVersion>(src, dst) { Filters = { new MergeFilter<PotentialTransformerVersion>("Id") } };
                    mv.Link();


                    //source to destination  
                    DbSet<PotentialTransformer> srcSet1 = SourceContext.PotentialTransformers;
                    DbSet<PotentialTransformer> dstSet1 = DestinationContext.PotentialTransformers;

                    // Potential transformers are matched by Id, in the same way as CTs.
                    var pt = new MergeLinker<PotentialTransformer>(srcSet1, dstSet1) { Filters = { new MergeFilter<PotentialTransformer>("Id") } };
                    pt.Link();

                    var cm = new MergeLinker<ComponentManufacturer>(SourceContext.ComponentManufacturers, DestinationContext
                                                                                                              .ComponentManufacturers);
                    cm.Filters.Add(new MergeFilter<ComponentManufacturer>("Name"));
                    cm.Link();

                    List<PotentialTransformer> ptToAdd = EntityCopier<PotentialTransformer>.CreateCopyList(pt.UniqueEntitesFromSource);

                    foreach (PotentialTransformer copy in ptToAdd)
                    {
                        copy.Manufacturer = cm.Links[copy.Manufacturer];
                    }
                    // Adds through the context rather than the DbSet; EF Core places each entity
                    // in the set that matches its type.
                    DestinationContext.AddRange(ptToAdd);
                    DestinationContext.SaveChanges();

                    foreach (PotentialTransformer copy in ptToAdd)
                    {
                        copy.DoVersionBuild();

                        // Accuracy and burden classes are resolved by Label in the destination; a
                        // missing label makes First throw and the PT step rolls back.
                        copy.LatestVersion.AccuracyClass = DestinationContext.PotentialTransformerAccuracyClasses.First(c => c.Label == copy.LatestVersion.AccuracyClass.Label);
                        copy.LatestVersion.BurdenClass = DestinationContext.PotentialTransformerBurdenClasses.First(c => c.Label == copy.LatestVersion.BurdenClass.Label);
                    }

                    List<PotentialTransformerVersion> toadd = ptToAdd.Select(c => c.LatestVersion).ToList();
                    DestinationContext.PotentialTransformerVersions.AddRange(toadd);
                    DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergePhantomLoadSetups()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    DbSet<PhantomLoadSetup> srcSet = this.SourceContext.PhantomLoadSetups;
                    DbSet<PhantomLoadSetup> dstSet = this.DestinationContext.PhantomLoadSetups;

                    // Phantom load setups are matched by Id; only source setups whose Id is
                    // missing from the destination are copied.
                    var mergeLinker = new MergeLinker<PhantomLoadSetup>(srcSet, dstSet) { Filters = { new MergeFilter<PhantomLoadSetup>("Id") } };
                    mergeLinker.Link();

                    List<PhantomLoadSetup> toadd = EntityCopier<PhantomLoadSetup>.CreateCopyList(mergeLinker.UniqueEntitesFromSource);

                    DestinationContext.PhantomLoadSetups.AddRange(toadd);
                    // This first save assigns the Id of each added setup. The loop below needs
                    // that Id, so it cannot run before this save.
                    DestinationContext.SaveChanges();

                    foreach (PhantomLoadSetup pls in toadd)
                    {
                        foreach (PhantomLoadTestSettings toAddPlsPairLink in pls.Tests)
                        {
                            // Stamps each test setting with the Id of its owning setup, cast to
                            // Int32. For example, a setup saved with Id 42 gives every entry in
                            // its Tests a TestIndex of 42.
                            toAddPlsPairLink.TestIndex = (Int32)pls.Id;
                        }
                    }
                    // Persists the TestIndex values set in the loop, inside the same transaction
                    // as the setups themselves.
                    DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergeGeneralTestSetups()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    DbSet<PhantomLoadSetup> pheDstSet = this.DestinationContext.PhantomLoadSetups;
                    DbSet<PhantomLoadSetup> pheSrcSet = this.SourceContext.PhantomLoadSetups;

                    // Links phantom load setups again by Id, now that MergePhantomLoadSetups has
                    // copied the missing ones. Each test setup's reference can then be mapped to
                    // its destination counterpart.
                    var phMergeLinker = new MergeLinker<PhantomLoadSetup>(pheSrcSet, pheDstSet);
                    phMergeLinker.Filters.Add(new MergeFilter<PhantomLoadSetup>("Id"));
                    phMergeLinker.Link();

                    DbSet<IntegratedSiteTestSetup> srcSet = this.SourceContext.TestSetups;
                    DbSet<IntegratedSiteTestSetup> dstSet = this.DestinationContext.TestSetups;

                    // General test setups are matched by Id; the source-only ones are copied.
                    var mergeLinker = new MergeLinker<IntegratedSiteTestSetup>(srcSet, dstSet) { Filters = { new MergeFilter<IntegratedSiteTestSetup>("Id") } };
                    mergeLinker.Link();

                    List<IntegratedSiteTestSetup> toadd = EntityCopier<IntegratedSiteTestSetup>.CreateCopyList(mergeLinker.UniqueEntitesFromSource);

                    foreach (IntegratedSiteTestSetup ge in toadd)
                    {
                        // A setup without a phantom load setup keeps null. Otherwise the reference
                        // is replaced with the destination setup that Links pairs with it.
                        if (ge.PhantomLoadSetup != null)
                            ge.PhantomLoadSetup = phMergeLinker.Links[ge.PhantomLoadSetup];
                    }

                    DestinationContext.TestSetups.AddRange(toadd);
                    DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergeSites()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    DbSet<IntegratedSiteTestSetup> setupSrcSet = this.SourceContext.TestSetups;
                    DbSet<IntegratedSiteTestSetup> setupDstSet = this.DestinationContext.TestSetups;

                    // Test setups are linked by Name here, unlike the Id match used when they were
                    // copied. A site's setup is therefore resolved to the destination setup with
                    // the same Name.
                    var setupMergeLinker = new MergeLinker<IntegratedSiteTestSetup>(setupSrcSet, setupDstSet);

                    setupMergeLinker.Filters.Add(new MergeFilter<IntegratedSiteTestSetup>("Name"));
                    setupMergeLinker.Link();

                    DbSet<MeterVersion> meterSrcSet = this.SourceContext.MeterVersions;
                    DbSet<MeterVersion> meterDstSet = this.DestinationContext.MeterVersions;

                    // Meter versions are paired on five properties together: Kt,
                    // IsTransformerRated, Voltage, Class and CatalogNumber. A site's meter asset
                    // is then linked by these specification values rather than by Id.
                    var meterMergeLinker = new MergeLinker<MeterVersion>(meterSrcSet, meterDstSet);

                    meterMergeLinker.Filters.Add(new MergeFilter<MeterVersion>("Kt"));
                    meterMergeLinker.Filters.Add(new MergeFilter<MeterVersion>("IsTransformerRated"));
                    meterMergeLinker.Filters.Add(new MergeFilter<MeterVersion>("Voltage"));
                    meterMergeLinker.Filters.Add(new MergeFilter<MeterVersion>("Class"));
                    meterMergeLinker.Filters.Add(new MergeFilter<MeterVersion>("CatalogNumber"));
                    meterMergeLinker.Link();

                    DbSet<PotentialTransformerVersion> potSrcSet = this.SourceContext.PotentialTransformerVersions;
                    DbSet<PotentialTransformerVersion> potDstSet = this.DestinationContext.PotentialTransformerVersions;

                    // PT versions are paired on NameplateRatio, Model, CatalogNumber and
                    // RatedVoltage.
                    var potMergeLinker = new MergeLinker<PotentialTransformerVersion>(potSrcSet, potDstSet);
                    potMergeLinker.Filters.Add(new MergeFilter<PotentialTransformerVersion>("NameplateRatio"));
                    potMergeLinker.Filters.Add(new MergeFilter<PotentialTransformerVersion>("Model"));
                    potMergeLinker.Filters.Add(new MergeFilter<PotentialTransformerVersion>("CatalogNumber"));
                    potMergeLinker.Filters.Add(new MergeFilter<PotentialTransformerVersion>("RatedVoltage"));
                    potMergeLinker.Link();

                    DbSet<CurrentTransformerVersion> ctSrcSet = this.SourceContext.CurrentTransformerVersions;
                    DbSet<CurrentTransformerVersion> ctDstSet = this.DestinationContext.CurrentTransformerVersions;

                    // CT versions are paired on NameplateRatio, RatingFactor, Model and
                    // CatalogNumber.
                    var ctMergeLinker = new MergeLinker<CurrentTransformerVersion>(ctSrcSet, ctDstSet);
                    ctMergeLinker.Filters.Add(new MergeFilter<CurrentTransformerVersion>("NameplateRatio"));
                    ctMergeLinker.Filters.Add(new MergeFilter<CurrentTransformerVersion>("RatingFactor"));
                    ctMergeLinker.Filters.Add(new MergeFilter<CurrentTransformerVersion>("Model"));
                    ctMergeLinker.Filters.Add(new MergeFilter<CurrentTransformerVersion>("CatalogNumber"));
                    ctMergeLinker.Link();

                    List<Entities.Sites.SiteDescription> siteDescSrc = SourceContext.SiteDescriptions.ToList();

                    List<Entities.Sites.Services.ServiceType> serviceTypeSrc = SourceContext.Set<Entities.Sites.Services.ServiceType>().ToList();

                    // Destination service types and descriptions are loaded into lists once, and
                    // each site is resolved against them in memory.
                    List<Entities.Sites.Services.ServiceType> serviceTypeDst = DestinationContext.Set<Entities.Sites.Services.ServiceType>().ToList();

                    List<Entities.Sites.Services.ServiceDescription> descSrc = SourceContext.ServiceDescriptions.ToList();

                    List<Entities.Sites.Services.ServiceDescription> descDst = DestinationContext.ServiceDescriptions.ToList();

                    DbSet<Entities.Sites.Site> srcSet = this.SourceContext.Sites;
                    DbSet<Entities.Sites.Site> dstSet = this.DestinationContext.Sites;

                    // Sites are matched by Id; only source-only sites are copied.
                    var mergeLinker = new MergeLinker<Entities.Sites.Site>(srcSet, dstSet) { Filters = { new MergeFilter<Entities.Sites.Site>("Id") } };
                    mergeLinker.Link();

                    List<Entities.Sites.Site> siteToAdd = EntityCopier<Entities.Sites.Site>.CreateCopyList(mergeLinker.UniqueEntitesFromSource);

                    foreach (Entities.Sites.Site toadd in siteToAdd)
                    {
                        // Points each copied site at the destination setup paired with its source
                        // setup by Name.
                        toadd.Setup = setupMergeLinker.GetLinked(toadd.Setup);
                    }

                    DestinationContext.AddRange(siteToAdd);
                    // The sites are saved first, and their versions are built and saved afterwards
                    // in the same transaction.
                    DestinationContext.SaveChanges();
                    foreach (Entities.Sites.Site site in siteToAdd)
                    {
                        // A site whose copy has no localVerBuilder gets no version build or
                        // equipment relinking here.
                        if (site.localVerBuilder == null)
                        {
                            continue;
                        }

                        Entities.Sites.Services.ServiceType st = serviceTypeDst.FirstOrDefault(c => c.Id == site.localVerBuilder.ServiceType.Id);

                        // A service type whose Id is absent in the destination falls back to the
                        // first destination service type. For example, a builder pointing at Id 7
                        // when the destination has no Id 7 gets serviceTypeDst[0]. An empty
                        // destination list makes this index throw, and the site step rolls back.
                        if (st == null)
                            st = serviceTypeDst[0];

                        site.localVerBuilder.ServiceType = st;

                        // Unlike the service type, a description with no matching destination Id
                        // has no fallback and is set to null.
                        Entities.Sites.Services.ServiceDescription sd = descDst.FirstOrDefault(c => c.Id == site.localVerBuilder.ServiceDescription.Id);

                        site.localVerBuilder.ServiceDescription = sd;

                        // The version is built only after the service type and description are
                        // repointed, and LatestVersion is then patched below.
                        site.DoVersionBuild();

                        // Each phase's CT and PT asset is swapped for its destination counterpart
                        // from the matching linker, and empty phases are skipped. A phase asset
                        // with no entry in Links fails the indexer and rolls the step back.
                        if (site.LatestVersion.CurrentTransformers.Phase1.Asset != null)
                            site.LatestVersion.CurrentTransformers.Phase1.Asset = ctMergeLinker.Links[site.LatestVersion.CurrentTransformers.Phase1.Asset];
                        if (site.LatestVersion.CurrentTransformers.Phase2.Asset != null)
                            site.LatestVersion.CurrentTransformers.Phase2.Asset = ctMergeLinker.Links[site.LatestVersion.CurrentTransformers.Phase2.Asset];
                        if (site.LatestVersion.CurrentTransformers.Phase3.Asset != null)
                            site.LatestVersion.CurrentTransformers.Phase3.Asset = ctMergeLinker.Links[site.LatestVersion.CurrentTransformers.Phase3.Asset];

                        if (site.LatestVersion.PotentialTransformers.Phase1.Asset != null)
                            site.LatestVersion.PotentialTransformers.Phase1.Asset = potMergeLinker.Links[site.LatestVersion.PotentialTransformers.Phase1.Asset];
                        if (site.LatestVersion.PotentialTransformers.Phase2.Asset != null)
                            site.LatestVersion.PotentialTransformers.Phase2.Asset = potMergeLinker.Links[site.LatestVersion.PotentialTransformers.Phase2.Asset];
                        if (site.LatestVersion.PotentialTransformers.Phase3.Asset != null)
                            site.LatestVersion.PotentialTransformers.Phase3.Asset = potMergeLinker.Links[site.LatestVersion.PotentialTransformers.Phase3.Asset];

                        // The meter form is matched by Id in the destination; First throws if that
                        // Id does not exist there.
                        site.LatestVersion.MeterForm = DestinationContext.MeterForms.First(c => c.Id == site.LatestVersion.MeterForm.Id);

                        site.LatestVersion.Meter.Asset = meterMergeLinker.GetLinked(site.LatestVersion.Meter.Asset);

                    }

                    // A lazy projection; it is enumerated when AddRange runs, after the loop above
                    // has finished patching each LatestVersion.
                    IEnumerable<Entities.Sites.SiteDescription> verToAdd = siteToAdd.Select(c => c.LatestVersion);
                    DestinationContext.SiteDescriptions.AddRange(verToAdd);
                    DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergeTestGroups()
        {
            DbSet<MasterTestRecord> mrSrSet = this.SourceContext.MasterTestRecords;
            DbSet<MasterTestRecord> mrDstSet = this.DestinationContext.MasterTestRecords;

            // Built outside the transactions below and shared by both group merges, so both map
            // their groups onto the same master test record pairs.
            var mrMergeLinker = new MergeLinker<MasterTestRecord>(mrSrSet, mrDstSet);
            mrMergeLinker.Filters.Add(new MergeFilter<MasterTestRecord>("Id"));
            mrMergeLinker.Link();

            // Phantom load groups and customer demand interval groups are saved in two separate
            // transactions. A failure in the second group type leaves the first one committed.
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    DbSet<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup> srcSet = this.SourceContext.Set<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup>();
                    DbSet<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup> dstSet = this.DestinationContext.Set<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup>();

                    var mergeLinker = new MergeLinker<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup>(srcSet, dstSet)
                                          {
                                              Filters = {
                                                  new MergeFilter<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup>("Id")
                                              }
                                          };
                    mergeLinker.Link();

                    // Uses CreateAutoCopyList rather than CreateCopyList for the test groups.
                    List<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup> toadd = EntityCopier<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup>.CreateAutoCopyList(mergeLinker.UniqueEntitesFromSource);

                    foreach (ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup copy in toadd)
                    {
                        // Finds the destination setup whose key equals the Id on the copy's setup
                        // reference. Find returns null when the destination has no such key.
                        copy.Setup = DestinationContext.PhantomLoadSetups.Find(copy.Setup.Id);
                        copy.MasterTestRecord = mrMergeLinker.GetLinked(copy.MasterTestRecord);

                        // Starts each copied group with an empty List of tests. MergeMeterTests
                        // later casts Tests to List and appends the copied tests to it.
                        copy.Tests = new List<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTest>();
                    }

                    this.DestinationContext.AddRange(toadd);
                    this.DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }

            }

            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    DbSet<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup> srcSet = this.SourceContext.Set<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup>();
                    DbSet<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup> dstSet = this.DestinationContext.Set<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup>();

                    var mergeLinker = new MergeLinker<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup>(srcSet, dstSet)
                                          {
                                              Filters =
                                                  {
                                                      new MergeFilter<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup>(
                                                          "Id")
                                                  }
                                          };
                    mergeLinker.Link();

                    List<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup> toadd = EntityCopier<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup>.CreateAutoCopyList(mergeLinker.UniqueEntitesFromSource);

                    foreach (ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup copy in toadd)
                    {
                        copy.MasterTestRecord = mrMergeLinker.GetLinked(copy.MasterTestRecord);
                        // Customer demand interval groups also start with an empty List, which
                        // MergeMeterTests fills and casts in the same way.
                        copy.Tests = new List<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTest>();
                    }

                    this.DestinationContext.AddRange(toadd);
                    this.DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergeMeterTests()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    var allTestEntitySrcSet = this.SourceContext.MeterTests;
                    var allTestEntityDstSet = this.DestinationContext.MeterTests;

                    // Meter tests are matched by Id against the destination MeterTests set, and
                    // the source-only ones are copied.
                    var meterTestsMergeLinker = new MergeLinker<ObveDex.Data.Entities.Tests.MeterTests.MeterTest>(allTestEntitySrcSet, allTestEntityDstSet);
                    meterTestsMergeLinker.Filters.Add(new MergeFilter<ObveDex.Data.Entities.Tests.MeterTests.MeterTest>("Id"));
                    meterTestsMergeLinker.Link();

                    // Find on these destination DbSets looks groups up by
                    // key, using the tracked entity first.
                    var dstPhantomLoadTestGroups = this.DestinationContext.Set<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup>();
                    var dstCustomerDemandIntervalTestGroups =
                        this.DestinationContext.Set<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup>();

                    // With nothing to copy, the method returns before any write. The transaction
                    // is disposed uncommitted, and it holds no changes.
                    if (meterTestsMergeLinker.UniqueEntitesFromSource.Count <= 0) return;
                    var toadd = EntityCopier<ObveDex.Data.Entities.Tests.MeterTests.MeterTest>.CreateCopyList(meterTestsMergeLinker.UniqueEntitesFromSource);

                    foreach (ObveDex.Data.Entities.Tests.MeterTests.MeterTest copy in toadd)
                    {
                        // Each copied test is attached to the destination master test record with
                        // the same key. MergeMasterTestRecords must have run for that record to be
                        // found.
                        copy.MasterTestRecord = DestinationContext.MasterTestRecords.Find(copy.MasterTestRecord.Id);

                        if (copy is ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTest)
                        {
                            var copyPhantom = (ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTest)copy;
                            // Find returns the group tracked by this context when there is one. A
                            // group added by MergeTestGroups in this context therefore comes back
                            // with the List assigned there, so the cast on the next line succeeds.
                            copyPhantom.TestGroup = dstPhantomLoadTestGroups.Find(copyPhantom.TestGroup.Id);
                            ((List<ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTest>)copyPhantom.TestGroup.Tests).Add(copyPhantom);
                        }
                        else
                        if (copy is ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTest)
                        {
                            var copycdit = (ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTest) copy;
                            copycdit.TestGroup = dstCustomerDemandIntervalTestGroups.Find(copycdit.TestGroup.Id);
                            ((List<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTest>)copycdit.TestGroup.Tests).Add(copycdit);
                        }
                        else if (copy is ObveDex.Data.Entities.Tests.MeterTests.CustomerLoadTest)
                        {
                            var copyclt = (ObveDex.Data.Entities.Tests.MeterTests.CustomerLoadTest)copy;
                            // Customer load tests have no group. They are added to the record's
                            // CustomerLoadTests by rebuilding that collection as a new list, which
                            // works whatever collection type it held.
                            var al = copyclt.MasterTestRecord.CustomerLoadTests.ToList();
                            al.Add(copyclt);
                            copyclt.MasterTestRecord.CustomerLoadTests = al;
                        }
                        ((List<ObveDex.Data.Entities.Tests.MeterTests.MeterTest>)copy.MasterTestRecord.MeterTests).Add(copy);

                    }

                    // Tests of every kind are added through the MeterTests set in one save. Group,
                    // record and collection wiring was already done on the tracked entities above.
                    DestinationContext.MeterTests.AddRange(toadd);
                    DestinationContext.SaveChanges();
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergeMasterTestRecords()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    DbSet<Entities.Sites.Site> siteSrcSet = this.SourceContext.Sites;
                    DbSet<Entities.Sites.Site> siteDstSet = this.DestinationContext.Sites;

                    // Sites are linked by Id, which depends on MergeSites having already copied
                    // the source-only sites.
                    var siteMergeLinker = new MergeLinker<Entities.Sites.Site>(siteSrcSet, siteDstSet);
                    siteMergeLinker.Filters.Add(new MergeFilter<Entities.Sites.Site>("Id"));
                    siteMergeLinker.Link();

                    DbSet<MasterTestRecord> mrSrcSet = this.SourceContext.MasterTestRecords;
                    DbSet<MasterTestRecord> mrDstSet = this.DestinationContext.MasterTestRecords;

                    // Master test records are matched by Id; only source-only records are copied.
                    var mrMergeLinker = new MergeLinker<MasterTestRecord>(mrSrcSet, mrDstSet) { Filters = { new MergeFilter<MasterTestRecord>("Id") } };
                    mrMergeLinker.Link();

                    List<MasterTestRecord> toadd = EntityCopier<MasterTestRecord>.CreateCopyList(mrMergeLinker.UniqueEntitesFromSource);

                    foreach (MasterTestRecord mrrecord in toadd)
                    {
                        // Repoints the record at the destination site paired by Id, and takes the
                        // site version from that destination site's LatestVersion.
                        mrrecord.Site = siteMergeLinker.GetLinked(mrrecord.Site);
                        mrrecord.SiteVersion = mrrecord.Site.LatestVersion;
                    }

                    DestinationContext.MasterTestRecords.AddRange(toadd);
                    DestinationContext.SaveChanges();

                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergePtTests()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    DbSet<MasterTestRecord> mrSrcSet = this.SourceContext.MasterTestRecords;
                    DbSet<MasterTestRecord> mrDstSet = this.DestinationContext.MasterTestRecords;

                    var mrMergeLinker = new MergeLinker<MasterTestRecord>(mrSrcSet, mrDstSet);
                    mrMergeLinker.Filters.Add(new MergeFilter<MasterTestRecord>("Id"));
                    mrMergeLinker.Link();

                    DbSet<CtRatioTestMaster> srcSet = this.SourceContext.Set<CtRatioTestMaster>();
                    DbSet<CtRatioTestMaster> dstSet = this.DestinationContext.Set<CtRatioTestMaster>();

                    var mergeLinker = new MergeLinker<CtRatioTestMaster>(srcSet, dstSet) { Filters = { new MergeFilter<CtRatioTestMaster>("Id") } };
                    mergeLinker.Link();

                    foreach (CtRatioTestMaster copy in mergeLinker.UniqueEntitesFromSource)
                    {
                    }

                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        void MergeCtTests()
        {
            using (IDbContextTransaction tr = DestinationContext.Database.BeginTransaction())
            {
                try
                {
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    throw ex;
                }
            }
        }

        public void Dispose()
        {
            // Disposes whichever contexts were assigned and skips any left null by the
            // parameterless constructor.
            SourceContext?.Dispose();
            DestinationContext?.Dispose();
        }
    }
}
