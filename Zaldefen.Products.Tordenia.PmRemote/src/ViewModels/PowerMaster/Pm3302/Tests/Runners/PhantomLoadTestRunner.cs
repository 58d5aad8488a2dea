/*
 * Drives the phantom-load meter test as a chain of screens: a start confirmation, then a
 * pulse-detect screen that checks the waveform before detecting meter pulses, then the meter test
 * screen. Each screen view model is resolved through vmLocator, given focus with SetFocus, and
 * wired back to this runner through NavigateForward and NavigateCancel events. The forward handler
 * uses CheckFocus to drop events from a screen that no longer has focus. The runner also acts as
 * the ILoadTestSettings object handed to the test view model, so the settings properties below are
 * what that test reads. Kt is refreshed from the site record whenever the master test record
 * changes.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using Avalonia.Collections;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;

/// <summary>
/// Serves both as the sequence runner and, through ILoadTestSettings, as the parameter source that
/// GetTestViewModel gives to the test view model.
/// </summary>
public class PhantomLoadTestRunner : TestRunnerViewModel<PhantomLoadTestViewModel>, ILoadTestSettings
{
    #region Injected

    protected readonly I3302MeterTestProvider meterTestProvider;

    #endregion

    #region Properties

    /// <summary>
    /// Assigned to the pulse-detect and test view models at the moment each one is created.
    /// </summary>
    private PhantomLoadSetup setupKey;

    public PhantomLoadSetup PhantomLoadSetup
    {
        get => setupKey;
        set => SetProperty(ref setupKey, value);
    }

    public AvaloniaList<PhantomLoadSetup> PhantomLoadSetups { get; } = new();

    /// <summary>
    /// Always reports a running test, whichever screen currently has focus.
    /// </summary>
    public override bool IsRunningTest => true;

    /// <summary>
    /// Stays 1.0 until OnMasterTestRecordChange sets it from the site record.
    /// </summary>
    private double kt = 1.0;

    public double Kt
    {
        get => kt;
        set => SetProperty(ref kt, value);
    }

    private EnergyMode energyTestMode = EnergyMode.Active;

    public EnergyMode EnergyTestMode
    {
        get => energyTestMode;
        set => SetProperty(ref energyTestMode, value);
    }

    private int ctWraps = 1;

    public int CtWraps
    {
        get => ctWraps;
        set => SetProperty(ref ctWraps, value);
    }

    private bool useInternalPulser;

    public bool UseInternalPulser
    {
        get => useInternalPulser;
        set => SetProperty(ref useInternalPulser, value);
    }

    /// <summary>
    /// Defaults are 30 seconds of test time, 3 revolutions and 10 minutes of demand time, until
    /// CopyTestSettings or the bindings change them.
    /// </summary>
    private TimeSpan testTime = TimeSpan.FromSeconds(30);

    public TimeSpan TestTime
    {
        get => testTime;
        set => SetProperty(ref testTime, value);
    }

    private int testRevs = 3;

    public int TestRevs
    {
        get => testRevs;
        set => SetProperty(ref testRevs, value);
    }

    private TimeSpan demandTestTime = TimeSpan.FromMinutes(10);
    public TimeSpan DemandTestTime
    {
        get => demandTestTime;
        set => SetProperty(ref demandTestTime, value);
    }

    #endregion

    private bool doDemandTest;
    /// <inheritdoc />
    public bool DoDemandTest
    {
        get => doDemandTest;
        set => SetProperty(ref doDemandTest, value);
    }

    private bool syncToTimeClock;
    /// <inheritdoc />
    public bool SyncToTimeClock
    {
        get => syncToTimeClock;
        set => SetProperty(ref syncToTimeClock, value);
    }

    #region Construction

    /// <summary>
    /// Fills the dependencies from singletons, using the Design.Services dummy dialog service and
    /// dummy client.
    /// </summary>
    public PhantomLoadTestRunner() :
        this(Singleton<Services.ResourceLocator>.Instance, Singleton<Design.Services.DummyDialogService>.Instance,
            Singleton<Design.Services.PowerMaster.DummyPm3302Client>.Instance)
    {
    }

    public PhantomLoadTestRunner(IViewModelLocator vmLocator, IDialogService dialogService,
        I3302MeterTestProvider meterTestProvider)
        : base(vmLocator, dialogService)
    {
        this.meterTestProvider = meterTestProvider;
    }

    #endregion


    #region Overrides

    /// <inheritdoc />
    public override async Task RunTestSequence()
    {
        // Removes focus from any earlier screen while the start prompt is shown.
        ClearFocus();
        // OK moves on to pulse detection; Cancel ends the sequence through NavigateCancel.
        if (await dialogService.ShowMessage(Strings.Dlg_PhantomLoadStartMessage,
                Strings.DlgTitle_Alert, Strings.Btn_OK, Strings.Btn_Cancel))
        {
            await ShowMeterPulseDetectScreen();
        }
        else
        {
            // The test has been cancelled. Go back to the test list.
            RaiseNavigateCancel();
        }
    }

    private async Task ShowMeterPulseDetectScreen()
    {
        try
        {
            // A fresh pulse-detect view model is created per run; forward navigation leads to
            // ShowMeterTestScreen, and cancel is passed straight through.
            var detectVm = vmLocator.ResolveViewModel<PhantomLoadPulseDetectViewModel>();
            detectVm.PhantomLoadSetup = PhantomLoadSetup;
            detectVm.NavigateForward += MeterPulseDetectScreen_NavigateForward;
            detectVm.NavigateCancel += PassthruRaise_RaiseNavigateCancel;

            SetFocus(detectVm);
            // Loops so a failed waveform check or pulse detection can be retried from the error
            // dialog. The loop exits when StartPulseDetectAsync returns; every other exit raises
            // NavigateCancel.
            while (true)
            {
                try
                {
                    // A false result from the waveform check ends the run without an error dialog.
                    if (!await detectVm.CheckWfgAsync())
                    {
                        RaiseNavigateCancel();
                        break;
                    }

                    await detectVm.StartPulseDetectAsync();
                    break;
                }
                catch (SipcException sex)
                {
                    // Communication failures are logged and cancel the run without offering a
                    // retry.
                    Trace.TraceError("{0} {1}", sex, nameof(PhantomLoadTestRunner));
                    RaiseNavigateCancel();
                    break;
                }
                catch (WfgException wfgex)
                {
                    Trace.TraceError(wfgex.ToString());

                    // The retry message lists the exception's localized errors first, then an
                    // amplitude section and an angle section. Each section appears only when one
                    // of its bad-value fields differs from its default. For example, with bad
                    // voltage amplitudes set and current amplitudes at default, the section is the
                    // fault heading, then "V" followed by that value on one line, with no comma.
                    var message = new StringBuilder();
                    message.AppendLines(wfgex.LocalizedErrors);

                    if(wfgex.BadVoltageAmplitudes != default || wfgex.BadCurrentAmplitudes != default)
                    {
                        message.AppendLine(Strings.DlgMsg_RmsFault);
                        if (wfgex.BadVoltageAmplitudes != default)
                        {
                            message.Append($"V{wfgex.BadVoltageAmplitudes}");
                            if (wfgex.BadCurrentAmplitudes != default)
                                message.Append(", ");
                        }
                        if(wfgex.BadCurrentAmplitudes != default)
                            message.Append($"I{wfgex.BadCurrentAmplitudes}");
                        message.AppendLine();                        
                    }

                    if (wfgex.BadVoltageAngles != default || wfgex.BadCurrentAngles != default)
                    {
                        message.AppendLine(Strings.DlgMsg_RmsFault);
                        if (wfgex.BadVoltageAngles != default)
                        {
                            message.Append($"V{wfgex.BadVoltageAngles}");
                            if (wfgex.BadCurrentAngles != default)
                                message.Append(", ");
                        }
                        if (wfgex.BadCurrentAngles != default)
                            message.Append($"I{wfgex.BadCurrentAngles}");
                        message.AppendLine();                        
                    }


                    // Retry goes round the loop and rechecks the waveform from the start; Cancel
                    // ends the run.
                    if (!await dialogService.ShowErrorWithRetry(message.ToString(),
                            Strings.DlgTitle_Error, Strings.Btn_Retry, Strings.Btn_Cancel))
                    {
                        RaiseNavigateCancel();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());

                    // Any other exception shows its raw message with the same retry-or-cancel
                    // choice.
                    if (!await dialogService.ShowErrorWithRetry(ex.Message,
                            Strings.DlgTitle_Error, Strings.Btn_Retry, Strings.Btn_Cancel))
                    {
                        RaiseNavigateCancel();
                        break;
                    }
                }
            }
        }
        catch (SipcException ex)
        {
            // Catches a communication failure raised outside the retry loop, which the inner
            // handlers never see.
            Trace.TraceError(ex.ToString());
            RaiseNavigateCancel();
        }
    }

    /// <summary>
    /// Declared async void because it is an event handler, so exceptions from ShowMeterTestScreen
    /// are not returned to the pulse-detect screen.
    /// </summary>
    private async void MeterPulseDetectScreen_NavigateForward(object sender, EventArgs e)
    {
        if (!CheckFocus(sender))
            return;

        await ShowMeterTestScreen();
    }


    /// <inheritdoc />
    protected override PhantomLoadTestViewModel GetTestViewModel()
    {
        // Points the test at this runner for its load-test settings and hands it the current
        // setup.
        var vm = base.GetTestViewModel();
        vm.TestParameters = this;
        vm.PhantomLoadSetup = PhantomLoadSetup;
        return vm;
    }

    private async Task ShowMeterTestScreen()
    {
        var test = GetTestViewModel();

        SetFocus(test);
        // Retries StartTestAsync until it completes, a communication exception occurs, or the user
        // cancels the generic error dialog. None of these exits raises NavigateCancel here.
        while (true)
        {
            try
            {
                await test.StartTestAsync();
                break;
            }
            catch (SipcException ex)
            {
                // Communication exceptions get ignored, because the test will automatically exit anyway.
                // There's nothing to report because we're not sure if the connection is open to show it anyway.
                break;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                if (!await dialogService.ShowErrorWithRetry(Strings.Error_TestFailGeneric,
                        Strings.DlgTitle_Error, Strings.Btn_Retry, Strings.Btn_Cancel))
                    break;
            }
        }
    }

    #endregion

    /// <inheritdoc />
    public void CopyTestSettings(ILoadTestSettings other)
    {
        // Copies the load-test settings from another source; Kt and PhantomLoadSetup are left
        // unchanged.
        EnergyTestMode = other.EnergyTestMode;
        CtWraps = other.CtWraps;
        UseInternalPulser = other.UseInternalPulser;
        TestTime = other.TestTime;
        TestRevs = other.TestRevs;
        DemandTestTime = other.DemandTestTime;
        DoDemandTest = other.DoDemandTest;
        SyncToTimeClock = other.SyncToTimeClock;
    }


    /// <inheritdoc />
    protected override void OnMasterTestRecordChange(OpenMasterTestRecord mtr)
    {
        base.OnMasterTestRecordChange(mtr);
        // Takes the site's manual Kt first, then the meter asset's Kt, then 1.8. For example, a
        // site with no manual value and no asset gets 1.8.
        Kt = mtr.SiteVersion.ManualKt ?? mtr.SiteVersion.Meter.Asset?.Kt ?? 1.8;
    }
}
