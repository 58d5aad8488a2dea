/*
 * Runs the customer load test, with CustomerLoadTestViewModel as the final screen of the inherited
 * MeterTestRunner chain: probe connection, pretest vectors, meter pulse detection and then the
 * load test itself. All settings, navigation and retry handling come from the base class. The test
 * reads Kt, energy mode, test time, revolutions and the other load settings from the runner
 * through TestParameters. Part of those settings are refreshed from the site setup whenever a
 * master test record is set. The only behaviour chosen here is which probe reconciliation the
 * provider runs. The parameterless constructor chains to the main one with the singleton
 * ResourceLocator, DummyDialogService and DummyPm3302Client instances.
 */
using System;
using Avalonia.Controls;
using Avalonia.Threading;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Extensions;
using ObveDex.Model;
using ObveDex.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Extensions;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
{
    /// <summary>
    /// Runs the customer load test.
    /// </summary>
    public class CustomerLoadTestRunner
        : MeterTestRunner<CustomerLoadTestViewModel>
    {
        #region Public Enumeration

        #endregion

        #region Public Delegates

        #endregion

        #region Private Variables

        #endregion

        #region Public Events

        #endregion

        #region Protected Properties


        #endregion

        #region Public Properties

        #endregion

        #region Services

        #endregion

        #region Commands

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the CustomerLoadTestRunner class.
        /// </summary>
        public CustomerLoadTestRunner()
        : this(
              Singleton<ResourceLocator>.Instance,
              Singleton<DummyDialogService>.Instance,
              Singleton<DummyPm3302Client>.Instance)
        { }



        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerLoadTestRunner" /> class.
        /// </summary>
        /// <param name="vmLocator">The view model locator.</param>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="meterTestProvider">The meter test provider.</param>
        public CustomerLoadTestRunner(
            IViewModelLocator vmLocator,
            IDialogService dialogService,
            I3302MeterTestProvider meterTestProvider)
            : base(vmLocator, dialogService, meterTestProvider)
        {

        } // end constructor CustomerLoadTestRunner
        #endregion

        #region Public Methods

        #endregion

        #region Protected Methods

        /// <summary>
        /// Overridden to pick the customer load probe reconciliation from the meter test provider
        /// given to the constructor; the customer demand runner returns the same method.
        /// </summary>
        protected override Func<IProbeChannelList> GetProbeChannelDetector()
        {
            // The method group becomes a delegate without being called, so the probe
            // reconciliation runs only when, and each time, the base runner invokes it.
            return meterTestProvider.ReconcileCustomerLoadTestProbes;
        }
        #endregion

    } // end class CustomerLoadTestRunner
} // end namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
