/*
 * Configures and launches the CT ratio test on top of TransformerRatioRunner. It keeps the wrap
 * count, test mode and maximum burden, and the test screen reads these back through
 * ICtRatioTestSetup. The constructor fills Burdens from the transformer test provider's CtBurdens
 * and records whether any exist. Each new master test record then takes MaxBurden and TestMode
 * from the site's stored setup, or forces 0 and RatioOnly when no burdens were offered.
 * GetTestViewModel hands this runner itself to the view model as its setup, so the screen sees the
 * values as they currently stand.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Extensions;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
{
    /// <summary>
    /// Runs the CT ratio test.
    /// </summary>
    public class CtRatioRunner
        : TransformerRatioRunner<CtRatioTestViewModel>
        , ICtRatioTestSetup
    {
        #region Public Enumeration

        #endregion

        #region Public Delegates

        #endregion

        #region Private Variables

        /// <summary>
        /// Starts at 1, so DoubleWrap reads false until something changes it.
        /// </summary>
        private int wraps = 1;
        private double maxBurden;
        /// <summary>
        /// Default mode until OnMasterTestRecordChange replaces it from the site setup or resets
        /// it.
        /// </summary>
        private TransformerTestMode testMode = TransformerTestMode.RatioOnly;
        /// <summary>
        /// Set only by the constructor: true when the provider supplied at least one CT burden.
        /// </summary>
        private bool containsBurden;

        #endregion

        #region Public Events

        #endregion

        #region Protected Properties

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the wraps of the item.
        /// </summary>
        public Int32 Wraps
        {
            get => wraps;
            set
            {
                // SetProperty returns true only when the value actually changed, so DoubleWrap is
                // re-announced only then; DoubleWrap has no field of its own and is always derived
                // from wraps.
                if (SetProperty(ref wraps, value))
                {
                    OnPropertyChanged(nameof(DoubleWrap));
                }
            }
        }



        /// <summary>
        /// Gets or sets the double wrap of the item.
        /// </summary>
        public Boolean? DoubleWrap
        {
            // Only wrap counts of 1 and 2 map to a checkbox state; any other count, for example 3,
            // reads as null, the indeterminate state.
            get =>
                wraps switch
                {
                    1 => false,
                    2 => true,
                    _ => null,
                };
            // Null and false both write 1 and true writes 2, so setting null while the count is 3
            // turns it into 1 rather than leaving it alone.
            set => Wraps = (value ?? false) ? 2 : 1;
        }



        /// <summary>
        /// Gets or sets the test mode of the item.
        /// </summary>
        public TransformerTestMode TestMode
        {
            get => testMode;
            set => SetProperty(ref testMode, value);
        }

        /// <summary>
        /// Gets or sets the max burden of the item.
        /// </summary>
        public double MaxBurden
        {
            get => maxBurden;
            set => SetProperty(ref maxBurden, value);
        }



        /// <summary>
        /// Gets or sets the contains burden of the item.
        /// </summary>
        public bool ContainsBurden
        {
            get => containsBurden;
            set => SetProperty(ref containsBurden, value);
        }
        #endregion

        #region Services

        #endregion

        #region Commands

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the CtRatioRunner class.
        /// </summary>
        public CtRatioRunner()
            : this(
                Singleton<ResourceLocator>.Instance,
                Singleton<DummyDialogService>.Instance,
                Singleton<DummyPm3302Client>.Instance)
        { }


        #endregion

        #region Public Collections

        /// <summary>
        /// Gets the test modes.
        /// </summary>
        public EnumSelectViewModel<TransformerTestMode> TestModes { get; } = new();

        /// <summary>
        /// Gets the burdens.
        /// </summary>
        public global::Avalonia.Collections.AvaloniaList<double> Burdens { get; } = new();
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CtRatioRunner" /> class.
        /// </summary>
        /// <param name="vmLocator">The view model locator.</param>
        /// <param name="dialogService">The dialog service.</param>
        public CtRatioRunner(
            IViewModelLocator vmLocator,
            IDialogService dialogService,
            I3302TransformerTestProvider transformerTestProvider)
            : base(vmLocator, dialogService, transformerTestProvider)
        {
            // Burdens is never left empty after construction: it holds either the provider's
            // values in their given order or a single 0.
            if (transformerTestProvider.CtBurdens.Count > 0)
            {
                foreach (double nb in transformerTestProvider.CtBurdens)
                {
                    Burdens.Add(nb);
                }
                // Marks that a real burden list exists; OnMasterTestRecordChange relies on this to
                // decide whether the site's burden and mode are used.
                ContainsBurden = true;
            }
            else
            {
                // A lone 0 keeps the selection list non-empty when the provider offers no burdens.
                Burdens.Add(0);
                ContainsBurden = false;
            }
        } // end constructor CtRatioRunner
        #endregion

        #region Public Methods

        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets the probe channel detector.
        /// </summary>
        /// <returns>The result of get probe channel detector.</returns>
        protected override Func<IProbeChannelList> GetProbeChannelDetector()
        {
            // The method is returned as a delegate and is not called here; the base runner decides
            // when the probe reconciliation runs.
            return transformerTestProvider.ReconcileCtRatioTestProbes;
        } // end method GetProbeChannelDetector

        /// <summary>
        /// Gets the test view model.
        /// </summary>
        /// <returns>The result of get test view model.</returns>
        protected override CtRatioTestViewModel GetTestViewModel()
        {
            CtRatioTestViewModel vm = base.GetTestViewModel();
            // Passes this runner itself, not a copy, so later changes to Wraps, TestMode or
            // MaxBurden are visible to the view model.
            vm.Setup = this;

            return vm;
        } // end method GetTestViewModel

        /// <summary>
        /// Handles the on master test record change event.
        /// </summary>
        /// <param name="mtr">The mtr.</param>
        protected override void OnMasterTestRecordChange(OpenMasterTestRecord mtr)
        {
            // The base handler runs first so its own record-driven setup is in place before the CT
            // values are chosen.
            base.OnMasterTestRecordChange(mtr);

            // Site values are used only when real burdens were offered; the placeholder 0 always
            // leads to the else branch. MaxBurden becomes the largest offered burden not above the
            // site's CtMaxBurden, or 0 when all are larger. For example, with Burdens 2.5, 5 and
            // 10 and a site maximum of 7 it picks 5, and with a maximum of 1 it picks 0.
            if (Burdens.Count > 0 && ContainsBurden)
            {
                // Set the maximum burden for the selection.
                MaxBurden = Burdens.Count > 0 ? Burdens.Where(x => x <= mtr.Site.Setup.CtMaxBurden).DefaultIfEmpty(0).Max() : 0;


                // Set the mode (if needed).
                TestMode = mtr.Site.Setup.CtTestMode;
            }
            else
            {
                // Without offered burdens the site setup is ignored: burden is 0 and the mode is
                // RatioOnly whatever the site stores.
                MaxBurden = 0;
                // Set the mode (if needed).
                TestMode = TransformerTestMode.RatioOnly;
            }

        } // end method OnMasterTestRecordChange
        #endregion

    } // end class CtRatioRunner
} // end namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
