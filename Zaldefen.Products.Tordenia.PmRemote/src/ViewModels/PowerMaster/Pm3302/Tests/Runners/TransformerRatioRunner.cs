/*
 * Base class for transformer ratio test runners, where the sequence starts at the probe connect
 * screen. When that screen navigates forward with its detected probes, the runner builds the test
 * view model, sets simultaneous mode from those probes and runs the test in a retry loop.
 * Subclasses choose the view model type and override GetProbeChannelDetector. IsSiteValidForTest
 * lets callers check that a site is transformer rated.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Sites;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;

public abstract class TransformerRatioRunner<T> : TestRunnerViewModel<T> where T : TransformerTestViewModel
{
    #region Injected

    protected readonly I3302TransformerTestProvider transformerTestProvider;

    #endregion

    #region Constructor

    public TransformerRatioRunner(IViewModelLocator vmLocator, IDialogService dialogService, 
        I3302TransformerTestProvider transformerTestProvider) 
        : base(vmLocator, dialogService)
    {
        this.transformerTestProvider = transformerTestProvider;
    }

    #endregion

    #region Functions

    /// <inheritdoc />
    public override async Task RunTestSequence()
    {
        await ShowProbeConnectScreen();
    }

    /// <inheritdoc />
    protected override async void ProbeConnectScreen_NavigateForward(object sender, IProbeChannelList probes)
    {
        // Ignores forward events from a probe screen that no longer holds focus.
        if (!CheckFocus(sender))
            return;
            
        await GotoRatioTestScreenAsync(probes);
    }

    private async Task GotoRatioTestScreenAsync(IProbeChannelList probes)
    {
        // Each retry reuses this view model and calls StartTestAsync again.
        var test = GetTestViewModel();
        test.SetSimultaneousModeFromProbes(probes);

        while (true)
        {
            try
            {
                // The test is started before it takes focus. Awaiting the task afterwards lets
                // exceptions from anywhere in the test reach the handlers below.
                var task = test.StartTestAsync();
                SetFocus(test);
                await task;
                break;
            }
            catch (SipcException sex)
            {
                // Communication exceptions get ignored, because the test will automatically exit anyway.
                // There's nothing to report because we're not sure if the connection is open to show it anyway.
                break;
            }

            catch (TransformerRatioTestException ex)
            {
                Trace.TraceError(ex.Message);
                // Puts each localized error on its own line under the transformer error heading.
                // For example, two errors give the heading, the first error and the second error,
                // separated by newlines.
                string errorMessage = string.Join("\n", ex.GetLocalizedErrors());
                errorMessage = Strings.ErrStr_Trans + "\n" + errorMessage;

                // Cancel returns here, while the generic handler breaks; either way the method
                // ends without raising NavigateCancel.
                if (!await dialogService.ShowErrorWithRetry(
                        errorMessage, Strings.DlgTitle_Error, Strings.Btn_Retry, Strings.Btn_Cancel))
                    return;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());

                if (!await dialogService.ShowErrorWithRetry(
                        Strings.Error_TestFailGeneric, Strings.DlgTitle_Error, Strings.Btn_Retry, Strings.Btn_Cancel))
                    break;
            }
        }
    }

    /// <inheritdoc />
    public static bool IsSiteValidForTest(SiteDescription site)
    {
        // A null site, a null service description or a false IsTransformerRated all count as not
        // valid.
        return site?.ServiceDescription?.IsTransformerRated ?? false;
    }

    #endregion
}
