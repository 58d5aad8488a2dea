/*
 * Runs a customer-load meter test. It builds a new customer-load record from the test parameters
 * and the saved measurement-mode settings, starts the test on the device, and listens to streaming
 * registration updates until a final update or an error arrives. Each update refreshes the
 * displayed registration and copies its values into the record. The final update stamps the finish
 * time and attaches any harmonic or waveform file. RunTestAsync waits on a ManualResetEvent that
 * either handler signals, then saves the record with its files; the handlers are always detached
 * in finally.
 */
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.Files;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.EfCore;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Model;
using ObveDex.Mvvm.Model;
using OxyPlot;

using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Common.Collections;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using ObveDex.Math;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests;

public class CustomerLoadTestViewModel : MeterTestViewModel
{
    private readonly I3302MeterTestProvider meterTestProvider;

    public CustomerLoadTestViewModel()
        : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance, Singleton<DummyPm3302Client>.Instance)
    {

    }

    public CustomerLoadTestViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider, I3302MeterTestProvider meterTestProvider)
     : base(dbCtx, dialogProvider)
    {
        this.meterTestProvider = meterTestProvider;
    }


    protected override async Task RunTestAsync()
    {
        TestStatus = TestStatus.InProgress;

        // The record is created before the test starts, so the update handler can fill it as data
        // arrives.
        var record = MasterTestRecord.AddCustomerLoad();
        record.Kt = TestParameters.Kt;
        record.EnergyMode = TestParameters.EnergyTestMode;
        record.VMode = Properties.Settings.Default.MeasureModeV;
        record.IMode = Properties.Settings.Default.MeasureModeI;
        record.PFMode = Properties.Settings.Default.MeasureModePF;
        record.WattMode = Properties.Settings.Default.MeasureModeP;
        record.VaMode = Properties.Settings.Default.MeasureModeS;
        record.VarMode = Properties.Settings.Default.MeasureModeQ;
        record.VarSysMode = Properties.Settings.Default.MeasureModeQsys;

        record.TestTime = TestParameters.TestTime;
        record.UseInternalPulser = TestParameters.UseInternalPulser;

        using ManualResetEvent testWaitHandle = new ManualResetEvent(false);
        // The error is carried from the error handler back to this method and checked only after
        // the wait ends.
        ApplicationException ex = null;
        // This handler runs for every update, so the registration shown on screen follows the
        // record as it fills.
        EventHandler<RegistrationDataUpdateMessage> dataUpdate = (src, msg) =>
        {
            //try to get a valid registration value...
            UpdateRegistrationValues(msg.Content);
            //update the record...

            msg.Content.CopyToRecord(record);
            this.Registration = record.PercentRegistration;

            // Only the final update ends the wait. Earlier updates just refresh the record and the
            // display.
            if (msg.IsFinal)
            {
                //update the record end time..
                record.Finished = DateTimeOffset.Now;
                this.TimeRemaining = TimeSpan.Zero;
                // A file is attached only when its byte array is non-null and non-empty; a null
                // array counts as length 0.
                if ((msg.Content.HarmonicFile?.Length ?? 0) > 0)
                {
                    var file = new HarmonicFile();
                    file.Data = msg.Content.HarmonicFile;
                    record.HarmonicFile = file;
                }
                if ((msg.Content.WaveformFile?.Length ?? 0) > 0)
                {
                    var file = new WaveformFile();
                    file.Data = msg.Content.WaveformFile;
                    record.WaveformFile = file;
                }
                // The event is signalled after the files are attached, so the waiting code sees
                // them on the record.
                testWaitHandle.Set();
            }
            // When audio feedback is enabled, the beep plays on every update, including the final
            // one.
            if (Settings.Default.AudioFeedbackEnabled)
            {
                ResourceLocator.SoundManager.PlaySound(SoundType.Pulse_Beep);
            }
        };

        // The error handler ends the wait just as the final update does. If several errors arrive,
        // the last one is kept.
        EventHandler<string> err = (c, data) =>
        {
            ex = new ApplicationException(data);
            testWaitHandle.Set();
            
        };
        try
        {
            // The handlers are attached before the test starts, so no early update is missed.
            meterTestProvider.MeterDataUpdate += dataUpdate;
            meterTestProvider.MeterDataUpdateError += err;
            // The settings decide whether the device saves harmonic and waveform data after the
            // test.
            await meterTestProvider.StartCustomerLoadTestAsync(TestParameters.Kt, TestParameters, Settings.Default.HarmonixSaveAfterCustomerLoad, Settings.Default.WaveformSaveAfterCustomerLoad);
            //wait for the test to finish

            await Task.Run(testWaitHandle.WaitOne);
            // The stored error is rethrown here, and the catch below turns it into an Error
            // status. The wait itself runs on a pool thread, so the awaiting thread is not
            // blocked.
            if (ex != null)
            {
                throw ex;
            }
            // Polling stops once the final update has arrived and no error was reported.
            meterTestProvider.StopDataPoll();
            if (record.HarmonicFile != null)
            {
                // The file entities are added to the context so they are saved together with the
                // record.
                dbCtx.Add(record.HarmonicFile);
            }
            if (record.WaveformFile != null)
            {
                dbCtx.Add(record.WaveformFile);
            }
            record.Build();
            await dbCtx.SaveChangesAsync();
            TestStatus = TestStatus.Complete;
        }
        catch (Exception e)
        {
            // Errors are logged and shown as an Error status rather than passed on to the caller.
            Trace.TraceError($"{e.GetType()}:  {e.Message}");
            TestStatus = TestStatus.Error;


        }
        finally
        {
            // Detaching stops these handlers, which hold this record and the disposed wait handle,
            // from firing during later tests.
            meterTestProvider.MeterDataUpdate -= dataUpdate;
            meterTestProvider.MeterDataUpdateError -= err;
        }



        return;
    }

    /// <summary>
    /// Leaving the test is handed entirely to the provider's ExitMeterTestAsync.
    /// </summary>
    protected override Task DoExitAsync() => meterTestProvider.ExitMeterTestAsync();

}
