/*
 * Represents one test session for a site version, holding ratio, burden, meter, phantom-load and
 * demand-interval tests, with a nested builder that assembles it. Every meter test sits in the
 * single MeterTests collection. The constructor sets up customer load, overall and basic meter
 * views that filter that collection by type. AllTests flattens everything into one TestBase
 * sequence. Builder.PostBuild copies the scalar fields, stamps the site's last test date, builds
 * each child builder, links each result back to the record and adds it to the matching collection.
 */
using Zaldefen.Common;
using Zaldefen.Common.Collections;
using ObveDex.Data.EfCore.Merge;
using Newtonsoft.Json;
using System;
using Zaldefen.Common.Util;
using ObveDex.Data.Entities.Sites;
using System.Collections.Generic;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace ObveDex.Data.Entities.Tests;

public class MasterTestRecord : ConcurentEntityBase, ICopyable<MasterTestRecord>
{
    [JsonProperty] public virtual IReadOnlyCollection<CtRatioTestMaster> CtRatioTests { get; internal set; } = new List<CtRatioTestMaster>();
    [JsonProperty] public virtual IReadOnlyCollection<PtRatioTestMaster> PtRatioTests { get; internal set; } = new List<PtRatioTestMaster>();
    [JsonProperty] public virtual IReadOnlyCollection<CtBurdenMeasure> CtBurdenMeasures { get; internal set; } = new List<CtBurdenMeasure>();
    [JsonProperty] public virtual IReadOnlyCollection<PtBurdenMeasure> PtBurdenMeasures { get; internal set; } = new List<PtBurdenMeasure>();
    [JsonProperty] public virtual IReadOnlyCollection<MeterTest> MeterTests { get; set; } = new List<MeterTest>();
    [JsonProperty] public virtual IReadOnlyCollection<PhantomLoadTestGroup> PhantomLoadTests { get; internal set; } = new List<PhantomLoadTestGroup>();
    [JsonProperty] public virtual IReadOnlyCollection<CustomerDemandIntervalTestGroup> CustomerDemandIntervalTests { get; internal set; } = new List<CustomerDemandIntervalTestGroup>();
    /// <summary>
    /// Neither this view nor CustomerLoadTests is persisted or serialized; the constructor replaces
    /// both initial lists with filtered views over MeterTests.
    /// </summary>
    [JsonIgnore][NotMapped] public IReadOnlyCollection<BasicMeterTest> BasicMeterTests { get; internal set; } = new List<BasicMeterTest>();
    [JsonIgnore][NotMapped] public IReadOnlyCollection<CustomerLoadTest> CustomerLoadTests { get; set; } = new List<CustomerLoadTest>();
    public MasterTestRecord() {
        // Each view is built from this record and a type filter over MeterTests, and falls back to
        // an empty array when MeterTests is null.
        CustomerLoadTests = new ProxyReadOnlyCollection<CustomerLoadTest, MasterTestRecord>(this, x => x.MeterTests?.OfType<CustomerLoadTest>() ?? Array.Empty<CustomerLoadTest>());
        
		OverallTests = new ProxyReadOnlyCollection<OverallTest, MasterTestRecord>(this, x => x.MeterTests?.OfType<OverallTest>() ?? Array.Empty<OverallTest>());

		BasicMeterTests = new ProxyReadOnlyCollection<BasicMeterTest, MasterTestRecord>(this, x => x.MeterTests?.OfType<BasicMeterTest>() ?? Array.Empty<BasicMeterTest>());
    }

    [JsonProperty] public virtual Sites.Site Site { get; set; }
    [JsonProperty] public virtual SiteDescription SiteVersion { get; set; }
    [JsonProperty] public bool IsLegacy { get; internal set; }
    [JsonProperty] public DateTimeOffset Timestamp { get; internal set; }
    [JsonProperty] public string Technician1 { get; internal set; }
    [JsonProperty] public string Technician2 { get; internal set; }
    [JsonProperty] public string Comment { get; set; }
    [JsonProperty] public string AnalyzerSerial { get; internal set; }
    [JsonProperty] public DateTimeOffset CalibrationDate { get; internal set; }
    [JsonIgnore][NotMapped] public IReadOnlyCollection<OverallTest> OverallTests { get; internal set; }

    /// <summary>
    /// Individual phantom-load and demand-interval tests are left out of the MeterTests part, and
    /// their group entries are appended instead. With one OverallTest and one PhantomLoadTest in
    /// MeterTests and one PhantomLoadTestGroup, this yields the OverallTest and the group, two
    /// items. A null collection contributes nothing.
    /// </summary>
    [JsonIgnore]
    [NotMapped]
    public IEnumerable<TestBase> AllTests => (MeterTests?
        .Where(x => x is not PhantomLoadTest && x is not CustomerDemandIntervalTest).Cast<TestBase>()
        ?? Array.Empty<TestBase>())
        .Concat(PhantomLoadTests?.Cast<TestBase>() ?? Array.Empty<TestBase>())
        .Concat(CustomerDemandIntervalTests?.Cast<TestBase>() ?? Array.Empty<TestBase>())
        .Concat(CtRatioTests?.Cast<TestBase>() ?? Array.Empty<TestBase>())
        .Concat(PtRatioTests?.Cast<TestBase>() ?? Array.Empty<TestBase>())
        .Concat(CtBurdenMeasures?.Cast<TestBase>() ?? Array.Empty<TestBase>())
        .Concat(PtBurdenMeasures?.Cast<TestBase>() ?? Array.Empty<TestBase>());

    /// <summary>
    /// Produces a shallow copy with a freshly generated Id. Site and SiteVersion are shared by
    /// reference. No tests are carried over, so the copy starts with the empty initial lists and
    /// new filtered views.
    /// </summary>
    public MasterTestRecord CreateCopy()
    {
        return new MasterTestRecord {
            Id = IDGeneratorService.GenerateID(),
            AnalyzerSerial = AnalyzerSerial,
            CalibrationDate = CalibrationDate,
            Comment = Comment,
            Created = Created,
            IsLegacy = IsLegacy,
            Technician1 = Technician1,
            Technician2 = Technician2,
            Timestamp = Timestamp,
            Site = Site,
            SiteVersion = SiteVersion
        };
    }

    /// <summary>
    /// Produces an OpenMasterTestRecord through MakeInstance; callers fill the properties and child
    /// builder lists before building.
    /// </summary>
    public class Builder : ConcurentEntityBase.Builder<OpenMasterTestRecord>
    {
        public SiteDescription SiteVersion { get; }
        public bool IsLegacy { get; set; }
        public bool IsEnabled { get; set; } = true;
        public string Technician1 { get; set; }
        public string Technician2 { get; set; }
        public string Comment { get; set; }
        public string AnalyzerSerial { get; set; }
        public DateTimeOffset CalibrationDate { get; set; }
        public ICollection<CtRatioTestMaster.Builder> CtRatioTests { get; } = new List<CtRatioTestMaster.Builder>();
        public ICollection<PtRatioTestMaster.Builder> PtRatioTests { get; } = new List<PtRatioTestMaster.Builder>();
        public ICollection<CtBurdenMeasure.Builder> CtBurdenMeasures { get; } = new List<CtBurdenMeasure.Builder>();
        public ICollection<PtBurdenMeasure.Builder> PtBurdenMeasures { get; } = new List<PtBurdenMeasure.Builder>();
        public ICollection<CustomerLoadTest.Builder> CustomerLoadTests { get; } = new List<CustomerLoadTest.Builder>();
        public ICollection<OverallTest.Builder> OverallTests { get; } = new List<OverallTest.Builder>();
        public ICollection<PhantomLoadTestGroup.Builder> PhantomLoadTests { get; } = new List<PhantomLoadTestGroup.Builder>();
        public ICollection<CustomerDemandIntervalTestGroup.Builder> CustomerDemandTests { get; } = new List<CustomerDemandIntervalTestGroup.Builder>();

        /// <summary>
        /// SiteVersion is fixed here and has no setter, so a builder always targets the site
        /// version it was created with.
        /// </summary>
        internal Builder(SiteDescription site)
        {
            SiteVersion = site;
        }

        protected override OpenMasterTestRecord MakeInstance() => new OpenMasterTestRecord();

        /// <summary>
        /// Base post-build runs first, then this builder's values overwrite the record's fields.
        /// </summary>
        protected override void PostBuild(OpenMasterTestRecord t) {
            base.PostBuild(t);
            // SiteVersion must not be null here, or dereferencing its Site throws.
            t.Site = SiteVersion.Site;
            t.SiteVersion = SiteVersion;
            t.IsLegacy = IsLegacy;
            t.Technician1 = Technician1;
            t.Technician2 = Technician2;
            t.Comment = Comment;
            t.AnalyzerSerial = AnalyzerSerial;
            t.CalibrationDate = CalibrationDate;

            // The site's last test date is set to the current local time at build, not to the
            // record's Timestamp.
            if (t.Site != null) {
                t.Site.LastTestDate = DateTimeOffset.Now;
            }
            // Customer load and overall tests are both stored in MeterTests, so the typed views
            // see them once the build completes.
            AddBuiltTests<MeterTest, CustomerLoadTest>(CustomerLoadTests, t.MeterTests);
            AddBuiltTests<MeterTest, OverallTest>(OverallTests, t.MeterTests);
            // These casts rely on the collections still being the mutable lists from the property
            // initializers; otherwise they yield null and the Add calls fail.
            var meterTests = t.MeterTests as ICollection<MeterTest>;
            var phantomLoadGroupTests = t.PhantomLoadTests as ICollection<PhantomLoadTestGroup>;
            // Each group and every test inside it are pointed at this record. A group holding
            // three tests adds one group entry and three entries to MeterTests.
            foreach (var o in PhantomLoadTests) {
                var x = o.Build();
                x.MasterTestRecord = t;
                phantomLoadGroupTests.Add(x);
                foreach (var y in x.Tests) {
                    y.MasterTestRecord = t;
                    meterTests.Add(y);
                }
            }
            var customerDemandGroupTests = t.CustomerDemandIntervalTests as ICollection<CustomerDemandIntervalTestGroup>;
            // Demand-interval groups follow the same pattern as phantom-load groups, so their
            // inner tests also end up in MeterTests.
            foreach (var o in CustomerDemandTests) {
                var x = o.Build();
                x.MasterTestRecord = t;
                customerDemandGroupTests.Add(x);
                foreach (var y in x.Tests) {
                    y.MasterTestRecord = t;
                    meterTests.Add(y);
                }
            }
            // Ratio and burden builders produce exactly the collection's element type, so both
            // type arguments are the same.
            AddBuiltTests<CtRatioTestMaster, CtRatioTestMaster>(CtRatioTests, t.CtRatioTests);
            AddBuiltTests<PtRatioTestMaster, PtRatioTestMaster>(PtRatioTests, t.PtRatioTests);
            AddBuiltTests<CtBurdenMeasure, CtBurdenMeasure>(CtBurdenMeasures, t.CtBurdenMeasures);
            AddBuiltTests<PtBurdenMeasure, PtBurdenMeasure>(PtBurdenMeasures, t.PtBurdenMeasures);

            // Captures t from the enclosing method. The constraint T2 : T1 lets a builder of a
            // subtype, such as CustomerLoadTest, add into a collection of its base type, such as
            // MeterTest. Tests are added in the order their builders are enumerated.
            void AddBuiltTests<T1, T2>(IEnumerable<Zaldefen.Common.Util.Builder<T2>> builders, IEnumerable<T1> tests) where T1: TestBase where T2: T1 {
                var testColl = tests as ICollection<T1>;
                foreach (var o in builders) {
                    var x = o.Build();
                    x.MasterTestRecord = t;
                    testColl.Add(x);
                }
            }
        }
    }
}
