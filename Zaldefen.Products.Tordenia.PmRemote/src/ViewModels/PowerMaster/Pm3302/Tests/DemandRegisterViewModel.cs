/*
 * Runs a demand register test on a connected meter and keeps the screen's per-interval, average,
 * minimum and maximum values up to date while the test runs. RunTestAsync resets state and
 * subscribes to the provider's data updates. It then starts the test, creates one empty interval
 * entry per reported interval, and blocks a pool thread until a final message arrives. Each update
 * message fills a per-interval record builder, and UpdateData copies the values into the interval
 * shown on screen and recomputes the statistics when an interval ends. Whether the run ends
 * normally or fails, the subscription is removed, polling stops and the built record is saved
 * through the shared database context.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Threading;
using Microsoft.EntityFrameworkCore;
using System.Collections.ObjectModel;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Math;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    public class DemandRegisterViewModel : MeterTestViewModel
    {
        /// <summary>
        /// Source of the data-update events and of the start, stop-poll and exit calls; it is
        /// supplied through the constructor.
        /// </summary>
        private readonly I3302MeterTestProvider meterTestProvider;
        /// <summary>
        /// Holds the per-field minimum over completed intervals; it is overwritten each time an
        /// interval ends and exposed read-only through Minimum.
        /// </summary>
        private readonly MeterTestData minimum = new MeterTestData();

        /// <summary>
        /// Bound collection of interval rows; it is only changed through SafeInvoke on the Avalonia
        /// UI thread.
        /// </summary>
        public IEnumerable<IMeterTestData> IntervalData
        {
            get { return intervalData; }
        }

        public IMeterTestData Minimum
        {
            get { return minimum; }
        }

        private readonly MeterTestData maximum = new MeterTestData();

        public IMeterTestData Maximum
        {
            get { return maximum; }
        }

        /// <summary>
        /// Length of one demand interval, three minutes unless set; the per-interval remaining time
        /// is derived from it.
        /// </summary>
        public TimeSpan IntervalTime
        {
            get { return intervalTime; }
            set { SetProperty(ref intervalTime, value); }
        }

        private int totalIntervals;
        public int TotalIntervals
        {
            get { return totalIntervals; }
            set { SetProperty(ref totalIntervals, value); }
        }

        private int remainingIntervals;
        public int RemainingIntervals
        {
            get { return remainingIntervals; }
            set { SetProperty(ref remainingIntervals, value); }
        }

        private TimeSpan totalTimeRemaining;
        public TimeSpan TotalTimeRemaining
        {
            get
            {
                return totalTimeRemaining;
            }
            set
            {
                // A negative value is stored as zero, so the countdown stops at zero instead of
                // going negative.
                if(value < TimeSpan.Zero)
                {
                    value = TimeSpan.Zero;
                }

                // The clock is resynced only when the stored value actually changes; repeated
                // zeros after the clamp leave the clock alone.
                if(SetProperty(ref totalTimeRemaining, value))
                {
                    clockTick.ClockResync();
                }
            }
        }

        /// <summary>
        /// One entry per interval index, created empty for indices 0 to TotalIntervals minus one
        /// when the run starts and updated in place afterwards.
        /// </summary>
        private readonly ObservableCollection<IMeterTestData> intervalData = new ObservableCollection<IMeterTestData>();
        private readonly Dictionary<int, MeterTestData> intervals =
            new Dictionary<int, MeterTestData>();

        /// <summary>
        /// Indices whose end-of-interval message has arrived; later messages for these indices are
        /// ignored, and only these intervals feed the averages, minimums and maximums.
        /// </summary>
        private readonly HashSet<int> completedIntervals = new HashSet<int>();

        /// <summary>
        /// Parameterless constructor that wires dummy singleton services, for use without a real
        /// database or device.
        /// </summary>
        public DemandRegisterViewModel()
            : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance,
            Singleton<DummyPm3302Client>.Instance)
        {
        }

        private TimeSpan intervalTime = TimeSpan.FromMinutes(3);

        /// <summary>
        /// Minus one until the first update message overwrites it with the pulse count received.
        /// </summary>
        private double lastPulseCount = -1;

        public DemandRegisterViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider,
            I3302MeterTestProvider meterTestProvider)
            : base(dbCtx, dialogProvider)
        {
            this.meterTestProvider = meterTestProvider;
        }

        protected override async Task RunTestAsync()
        {
            ResetValues();

            TestStatus = TestStatus.InProgress;

            // The group builder is also kept in recordBuilder so that SaveTest can build and
            // persist it after the run.
            var record = MasterTestRecord.AddCustomerDemandInterval();
            var iBuilders = new Dictionary<int, CustomerDemandIntervalTest.Builder>();
            recordBuilder = record;
            // The event is released by the update handler on the final message, and it is disposed
            // when the method returns.
            using var testWaitHandle = new ManualResetEvent(false);
            try
            {
                // Subscribing before the start call means updates raised as soon as the test
                // starts are not lost.
                meterTestProvider.MeterDataUpdate += MeterTestProviderOnMeterDataUpdate;
                var startResult = meterTestProvider.StartCustomerDemandTest(TestParameters.Kt,
                    TestParameters);
                TotalIntervals = RemainingIntervals = startResult.TotalIntervals;
                for(int i = 0; i < TotalIntervals; i++)
                {
                    intervals[i] = new MeterTestData();
                }
                // WaitOne blocks a pool thread rather than the UI thread; the await resumes once
                // the final message sets the event.
                await Task.Run(testWaitHandle.WaitOne);
            }
            catch(Exception e)
            {
                Trace.TraceError($"{e.GetType()}:  {e.Message}");
                TestStatus = TestStatus.Complete;
            }
            finally
            {
                TestStatus = TestStatus.Complete;
                // Unsubscribing here means messages arriving after the run cannot change this
                // run's state, even when the start call threw.
                meterTestProvider.MeterDataUpdate -= MeterTestProviderOnMeterDataUpdate;
                meterTestProvider.StopDataPoll();
                SaveTest();
            }

            // Local handler that captures the group record, the builder map and the wait handle
            // for this run only.
            async void MeterTestProviderOnMeterDataUpdate(object src,
                RegistrationDataUpdateMessage msg)
            {
                var content = msg.Content;
                lastPulseCount = content.PulsesRecieved;
                // A per-interval builder is created and added to the group the first time a
                // non-zero registration arrives for an index; later messages for that index reuse
                // it.
                if(content.Registration != 0)
                {
                    if(!iBuilders.TryGetValue(content.IntervalIndex, out var intervalTestBuilder))
                    {
                        intervalTestBuilder = new CustomerDemandIntervalTest.Builder
                        {
                            IntervalIndex = content.IntervalIndex,
                            Kt = TestParameters.Kt,
                            EnergyMode = TestParameters.EnergyTestMode,
                            VMode = Properties.Settings.Default.MeasureModeV,
                            IMode = Properties.Settings.Default.MeasureModeI,
                            PFMode = Properties.Settings.Default.MeasureModePF,
                            WattMode = Properties.Settings.Default.MeasureModeP,
                            VaMode = Properties.Settings.Default.MeasureModeS,
                            VarMode = Properties.Settings.Default.MeasureModeQ,
                            VarSysMode = Properties.Settings.Default.MeasureModeQsys,
                        };
                        record.Tests.Add(intervalTestBuilder);
                        iBuilders.Add(content.IntervalIndex, intervalTestBuilder);
                    }
                    content.CopyToRecord(intervalTestBuilder);
                    // Set after CopyToRecord, so the message's Registration value ends up as the
                    // builder's PercentRegistration.
                    intervalTestBuilder.PercentRegistration = content.Registration;
                }

                // Called for every message; UpdateData itself returns at once for the final
                // message.
                UpdateData(msg);

                if(msg.IsFinal)
                {
                    TestStatus = TestStatus.Complete;
                    testWaitHandle.Set();
                }
            }
        }

        /// <summary>
        /// Clears the bound rows on the UI thread and empties the interval map; RunTestAsync calls
        /// this before each run.
        /// </summary>
        public override void ResetValues()
        {
            base.ResetValues();
            ThreadingUtils.SafeInvoke(Dispatcher.UIThread, intervalData.Clear);
            intervals.Clear();
            completedIntervals.Clear();
        }

        private void UpdateData(RegistrationDataUpdateMessage msg)
        {
            if(msg.IsFinal) return;
            IMeterTestData data = msg.Content;
            var intervalIndex = data.IntervalIndex;
            // Goes through the setter, so a negative remaining time becomes zero and the clock is
            // resynced when the value changes.
            TotalTimeRemaining = msg.TotalTimeRemaining;
            if(!completedIntervals.Contains(intervalIndex))
            {
                MeterTestData interval = null;
                if(intervals is null)
                {
                    return;
                }
                if(intervals.ContainsKey(intervalIndex))
                {
                    interval = intervals[intervalIndex - 1];
                }
                else
                {
                    interval = intervals.Last().Value;
                }

                // The interval object is updated in place, so a row already in the bound
                // collection shows the new values.
                interval.Copy(data);

                UpdateRegistrationValues(interval);

                ThreadingUtils.SafeInvoke(Dispatcher.UIThread, () =>
                {
                    // The same object is reused on every update, so Contains stops it from being
                    // added a second time.
                    if(!intervalData.Contains(interval))
                    {
                        intervalData.Add(interval);
                    }
                });
                interval.TimeRemaining = IntervalTime - interval.TimeElapsed;
                interval.Registration = Registration;
                // Time left in the current interval: with IntervalTime 3 minutes, IntervalIndex 2
                // and TimeElapsed 4 minutes, this is 3 − (4 − 3×1) = 2 minutes.
                TimeRemaining = IntervalTime -
                    (interval.TimeElapsed - (IntervalTime * (interval.IntervalIndex - 1)));
                if(msg.EndOfInterval)
                {
                    completedIntervals.Add(intervalIndex);
                    // Deferred LINQ query that is run again by each aggregate below, so every
                    // statistic sees the completed set including the index just added.
                    var completedInterval = intervals.Values.Where(x =>
                        completedIntervals.Contains(x.IntervalIndex));
                    rmsValues.VSys = completedInterval.Average(x => x.RmsValues.VSys);
                    rmsValues.ISys = completedInterval.Average(x => x.RmsValues.ISys);
                    PowerFactorSystem = completedInterval.Average(x => x.PowerFactorSystem);
                    WhSystem = completedInterval
                        .Where(x => completedIntervals.Contains(x.IntervalIndex))
                        .Average(x => x.WhSystem);
                    VahSystem = completedInterval
                        .Where(x => completedIntervals.Contains(x.IntervalIndex))
                        .Average(x => x.VahSystem);
                    VarhSystem = completedInterval
                        .Where(x => completedIntervals.Contains(x.IntervalIndex))
                        .Average(x => x.VarhSystem);

                    Registration = completedInterval.Average(x => x.Registration);

                    minimum.RmsValues.VSys = completedInterval.Min(x => x.RmsValues.VSys);
                    minimum.RmsValues.ISys = completedInterval.Min(x => x.RmsValues.ISys);
                    minimum.PowerFactorSystem = completedInterval.Min(x => x.PowerFactorSystem);
                    minimum.WhSystem = completedInterval
                        .Where(x => completedIntervals.Contains(x.IntervalIndex))
                        .Min(x => x.WhSystem);
                    minimum.VahSystem = completedInterval
                        .Where(x => completedIntervals.Contains(x.IntervalIndex))
                        .Min(x => x.VahSystem);
                    minimum.VarhSystem =
                        completedInterval.Where(x => completedIntervals.Contains(x.IntervalIndex))
                        .Min(x => x.VarhSystem);
                    // The minimum registration is taken over every row in the bound collection,
                    // recomputing each row's percent registration from its received pulses, the
                    // energy test mode and Kt.
                    minimum.Registration =
                        intervalData.Min(x => IRegistrationDataExtenstions.GetRegistration(
                        TestParameters.EnergyTestMode, x,
                        (int)x.PulsesRecieved,
                        TestParameters.Kt).PercentRegistration);

                    maximum.RmsValues.VSys = completedInterval.Max(x => x.RmsValues.VSys);
                    maximum.RmsValues.ISys = completedInterval.Max(x => x.RmsValues.ISys);
                    maximum.PowerFactorSystem = completedInterval.Max(x => x.PowerFactorSystem);
                    maximum.WhSystem = completedInterval.Max(x => x.WhSystem);
                    maximum.VahSystem = completedInterval.Max(x => x.VahSystem);
                    maximum.VarhSystem = completedInterval.Max(x => x.VarhSystem);
                    maximum.Registration = completedInterval.Max(x => x.Registration);
                }
                // For example, with 5 total intervals and 2 completed, 3 intervals remain.
                RemainingIntervals = TotalIntervals - completedIntervals.Count;
            }
        }

        protected override bool OnClockTick()
        {
            // Counts down one second per tick; the setter keeps the result from going below zero.
            TotalTimeRemaining -= oneSecond;
            // Ticking continues only while the base clock agrees and the countdown is not
            // negative.
            return base.OnClockTick() && TotalTimeRemaining >= TimeSpan.Zero;
        }

        protected override Task DoExitAsync()
        {
            // Leaving the screen hands the exit to the provider's meter test exit call.
            return meterTestProvider.ExitMeterTestAsync();
        }

        /// <summary>
        /// Null until a run starts, in which case SaveTest writes nothing.
        /// </summary>
        private CustomerDemandIntervalTestGroup.Builder recordBuilder;

        /// <summary>
        /// Builds the group record from its builders, then writes the context's pending changes.
        /// </summary>
        private void SaveTest()
        {
            if(recordBuilder != null)
            {
                recordBuilder.Build();
                dbCtx.SaveChanges();
            }
        }

        /// <summary>
        /// Runs the same save on a thread-pool thread.
        /// </summary>
        private async Task SaveTestAsync()
        {
            await Task.Run(() =>
            {
                SaveTest();
            });
        }
    }
}
