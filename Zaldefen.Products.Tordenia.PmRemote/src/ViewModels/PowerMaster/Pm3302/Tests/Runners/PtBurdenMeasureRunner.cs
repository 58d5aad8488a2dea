/*
 * Configures potential transformer burden measurement on top of BurdenMeasureRunner. It builds the
 * setup screen from the site's PT primary labels, then copies the wire and simultaneous-mode
 * choices into the test view model.
 */
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;

public class PtBurdenMeasureRunner : BurdenMeasureRunner<PtBurdenMeasureViewModel>
{
    #region Construction

    public PtBurdenMeasureRunner() : this(Singleton<Services.ResourceLocator>.Instance, Singleton<DummyDialogService>.Instance)
    {
    }

    public PtBurdenMeasureRunner(IViewModelLocator vmLocator, IDialogService dialogService)
        : base(vmLocator, dialogService)
    {
    }

    #endregion


    /// <inheritdoc />
    protected override BurdenMeasureSetupViewModel GetSetupScreen()
    {
        // A phase is marked present when its PT primary label is anything other than
        // MeteredPhase.None. For example, two labelled phases and one None give two true entries
        // and one false.
        var hasPhase = new PhaseValueSet<bool>();
        hasPhase.Copy(MasterTestRecord.SiteVersion.ServiceDescription.PtPrimaryLabels,
            x => x != MeteredPhase.None);

        var setup = new BurdenMeasureSetupViewModel
        {
            PtCt = true,
            HasPhase = hasPhase,
        };
        return setup;
    }

    /// <inheritdoc />
    protected override PtBurdenMeasureViewModel GetTestViewModel()
    {
        var vm = base.GetTestViewModel();
        // These base-runner values are read at the moment the test view model is created.
        vm.WireLengths = WireLengths;
        vm.WireDiameters = WireDiameters;
        vm.SimultaneousMode = RunSimultaneous;
        return vm;
    }
}
