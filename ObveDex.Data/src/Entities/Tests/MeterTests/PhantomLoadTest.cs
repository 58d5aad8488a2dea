using Newtonsoft.Json;
using ObveDex.Model;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;

namespace ObveDex.Data.Entities.Tests.MeterTests
{
    /// <summary>
    /// A single run inside a PhantomLoadTestGroup. It records the drive settings used for that run
    /// as well as the measured results.
    /// </summary>
    public class PhantomLoadTest : MeterTest
    {
        /// <summary>
        /// Each record has the time it was created as its key
        /// </summary>
		[Required, JsonProperty]
        public virtual PhantomLoadTestGroup TestGroup { get; internal set; }

        /// <summary>
        /// Starting at 0, each test run needs to have an index indicating which run it is
        /// </summary>
		[Required, JsonProperty]
        public int TestIndex { get; internal set; }

        /// <summary>
        /// Required, yet the builder gives no default. Unless a label is set it stays null, which
        /// fails validation on save.
        /// </summary>
        [Required, JsonProperty]
        public string Label { get; internal set; }

        /// <summary>
        /// Drive voltage in case we are not driving anything
        /// </summary>
		[JsonProperty]
        public double? DriveVoltage { get; internal set; }

        /// <summary>
        /// Drive current for the three phase delta
        /// </summary>
		[Required, JsonProperty]
        public double? DriveCurrent { get; internal set; }

        /// <summary>
        /// Indicated whether or not the drive power factor is lead instead of lag
        /// </summary>
		[Required, JsonProperty]
        public bool DrivePfLead { get; internal set; }

		/// <summary>
		/// Saved exactly as the builder supplies it; it has no default of its own beyond the enum's
		/// zero value.
		/// </summary>
		[Required, JsonProperty]
        public PhaseRotation DriveRotation { get; internal set; }

        /// <summary>
        /// How the power is delivered
        /// </summary>
		[JsonProperty]
        public bool DriveDeliver { get; internal set; }


        /// <summary>
        /// Phases that this test applies to
        /// </summary>
		[Required, JsonProperty]
        public PhaseSet Phases { get; internal set; } = PhaseSet.All;

        /// <summary>
        /// to be used when simulating or pre-configuring Tordenia
        /// </summary>
		[Required, JsonProperty]
        public double DrivePowerFactor { get; internal set; } = 1;

        public PhantomLoadTest()
            : base()
        {
        }

        /// <summary>
        /// The builder mirrors the entity's defaults: Phases starts as All and DrivePowerFactor as
        /// 1. A builder left untouched therefore produces the same values as a new entity would.
        /// </summary>
        public class Builder : Builder<PhantomLoadTest>
        {
            /// <summary>
            /// Starting at 0, each test run needs to have an index indicating which run it is
            /// </summary>
            public int TestIndex { get; set; }

            public string Label { get; set; }

            /// <summary>
            /// Drive voltage in case we are not driving anything
            /// </summary>
            public double? DriveVoltage { get; set; }

            /// <summary>
            /// Drive current for the three phase delta
            /// </summary>
            public double? DriveCurrent { get; set; }

            /// <summary>
            /// Indicated whether or not the drive power factor is lead instead of lag
            /// </summary>
            public bool DrivePfLead { get; set; }

            public PhaseRotation DriveRotation { get; set; }

            /// <summary>
            /// How the power is delivered
            /// </summary>
            public bool DriveDeliver { get; set; }

            /// <summary>
            /// which phases
            /// </summary>
            public PhaseSet Phases { get; set; } = PhaseSet.All;

            public double DrivePowerFactor { get; set; } = 1;

            public Builder()
                : base()
            {
            }

            /// <summary>
            /// TestGroup is not set here. The group's builder links each test after calling Build.
            /// </summary>
            protected override void PostBuild(PhantomLoadTest test)
            {
                base.PostBuild(test);

                test.TestIndex = TestIndex;
                test.Label = Label;
                test.Phases = Phases;
                test.DriveVoltage = DriveVoltage;
                test.DriveCurrent = DriveCurrent;
                test.DrivePowerFactor = DrivePowerFactor;
                test.DrivePfLead = DrivePfLead;
                test.DriveRotation = DriveRotation;
                test.DriveDeliver = DriveDeliver;
            }

            protected override PhantomLoadTest MakeInstance()
            {
                return new PhantomLoadTest();
            }
        }
    }
}
