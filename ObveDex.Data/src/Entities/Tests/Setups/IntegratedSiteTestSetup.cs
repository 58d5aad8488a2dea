/*
 * Stores a reusable configuration that switches each kind of site test on or off and holds its
 * parameters. These cover the customer load test time and revolutions, the energy mode, the demand
 * interval and clock sync, the overall test, the CT and PT ratio and burden tests with their modes
 * and maximum burdens, and the phantom load setup to use. It is serialized through Json.NET and
 * can be enabled, disabled and factory-locked. CreateCopy returns a new instance stamped with the
 * current time that carries over every public-settable field and the Id, but not IsFactory.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Tests.Setups
{
    public class IntegratedSiteTestSetup : ConcurentEntityBase, IToggleEnabled, IFactoryLockable, ICopyable<IntegratedSiteTestSetup>
    {
        /// <summary>
        /// Both ids are static readonly fields rather than constants, so callers read their values
        /// at run time instead of having them compiled in.
        /// </summary>
        public static readonly long DEFAULT = 1;
        public static readonly long DEFAULT2 = 2;

        [JsonProperty]
        [Required]
        public string Name { get; set; }

        [JsonProperty]
        [Required]
        public bool IsFactory { get; internal set; }
        [JsonProperty]
        public bool DoCustomerLoadTest { get; set; }
        [JsonProperty]
        public TimeSpan TestTime { get; set; }
        [JsonProperty]
        public int TestRevs { get; set; }
        [JsonProperty]
        public EnergyMode EnergyTestMode { get; set; }
        [JsonProperty]
        public bool DoDemandTest { get; set; }
        [JsonProperty]
        public TimeSpan DemandInterval { get; set; }
        [JsonProperty]
        public bool SyncToTimeClock { get; set; }
        [JsonProperty]
        public bool DoOverallTest { get; set; }
        [JsonProperty]
        public bool DoCtRatioTest { get; set; }
        [JsonProperty]
        public double CtMaxBurden { get; set; }
        [JsonProperty]
        public bool DoPtRatioTest { get; set; }
        [JsonProperty]
        public double PtMaxBurden { get; set; }
        [JsonProperty]
        public bool DoCtBurdenMeasure { get; set; }
        [JsonProperty]
        public bool DoPtBurdenMeasure { get; set; }
        [JsonProperty]
        public bool DoPhantomLoadTest { get; set; }
        /// <summary>
        /// The CT and PT test modes default to burden plus ratio when not set.
        /// </summary>
        [JsonProperty]
        public TransformerTestMode CtTestMode { get; set; } = TransformerTestMode.BurdenPlusRatio;
        [JsonProperty]
        public TransformerTestMode PtTestMode { get; set; } = TransformerTestMode.BurdenPlusRatio;
        [JsonProperty]
        public virtual PhantomLoadSetup PhantomLoadSetup { get; set; }
        /// <summary>
        /// A new setup is enabled unless a caller or deserialization turns it off.
        /// </summary>
        [JsonProperty]
        public bool IsEnabled { get; set; } = true;

        public IntegratedSiteTestSetup() : base() { }
        public IntegratedSiteTestSetup(DateTimeOffset created) : base(created) { }
        public IntegratedSiteTestSetup(long id, DateTimeOffset created) : base(id, created) { }

        public IntegratedSiteTestSetup CreateCopy()
        {
            // DateTime.Now converts implicitly to a DateTimeOffset carrying the local offset. Id
            // is copied, so the copy shares the source's key until a caller changes it.
            // PhantomLoadSetup is a class, so both instances refer to the same setup object.
            return new IntegratedSiteTestSetup(DateTime.Now)
            {
                CtMaxBurden = CtMaxBurden,
                CtTestMode = CtTestMode,
                DemandInterval = DemandInterval,
                DoCtBurdenMeasure = DoCtBurdenMeasure,
                DoCtRatioTest = DoCtRatioTest,
                DoCustomerLoadTest = DoCustomerLoadTest,
                DoDemandTest = DoDemandTest,
                DoOverallTest = DoOverallTest,
                DoPhantomLoadTest = DoPhantomLoadTest,
                DoPtBurdenMeasure = DoPtBurdenMeasure,
                DoPtRatioTest = DoPtRatioTest,
                EnergyTestMode = EnergyTestMode,
                IsEnabled = IsEnabled,
                Name = Name,
                PhantomLoadSetup = PhantomLoadSetup,
                PtMaxBurden = PtMaxBurden,
                PtTestMode = PtTestMode,
                SyncToTimeClock = SyncToTimeClock,
                TestRevs = TestRevs,
                TestTime = TestTime,
                Id = Id
            };
        }
    }
}
