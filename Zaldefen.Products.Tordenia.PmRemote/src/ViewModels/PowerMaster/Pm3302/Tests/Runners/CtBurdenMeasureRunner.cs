/*
 * Current-transformer version of the burden measurement runner. It decides which phases the setup
 * screen offers from the site's CT primary labels. It then passes the wire lengths, wire diameters
 * and simultaneous choice captured from setup into the CT test view model.
 */
using Avalonia.Threading;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
{
    public class CtBurdenMeasureRunner : BurdenMeasureRunner<CtBurdenMeasureViewModel> 
    {
        /// <summary>
        /// The parameterless form supplies the ResourceLocator singleton as the view-model locator
        /// and the DummyDialogService singleton for dialogs.
        /// </summary>
        public CtBurdenMeasureRunner() : this(Singleton<ResourceLocator>.Instance, Singleton<DummyDialogService>.Instance)
        {
        }

        public CtBurdenMeasureRunner(IViewModelLocator vmLocator, IDialogService dialogService) : base(vmLocator, dialogService)
        {
        }

        protected override BurdenMeasureSetupViewModel GetSetupScreen()
        {
            // MasterTestRecord, its SiteVersion and its ServiceDescription must already be set
            // when the setup screen is requested, because they are read without null checks.
            var phaseActives = new PhaseValueSet<bool>();
            // A phase is active when its CT primary label is not MeteredPhase.None; for example,
            // labels A, None and C for phases 1 to 3 give true, false and true.
            phaseActives.Copy(MasterTestRecord.SiteVersion.ServiceDescription.CtPrimaryLabels, x => x != MeteredPhase.None);

            // The setup screen gets only the active-phase flags and PtCt false; the base runner
            // reads its wire values back when it is confirmed.
            return new BurdenMeasureSetupViewModel()
            {
                PtCt = false,
                HasPhase = phaseActives
            };
        }

        protected override CtBurdenMeasureViewModel GetTestViewModel()
        {
            // The base runner calls this only after setup has been confirmed, so these properties
            // hold the values from the latest setup screen; the base builds the instance, and this
            // override adds the setup values.
            var res = base.GetTestViewModel();
            res.WireLengths = WireLengths;
            res.WireDiameters = WireDiameters;
            res.SimultaneousMode = RunSimultaneous;
            return res;
        }
    }
}
