/*
 * Runs the customer demand register test through the screen sequence of MeterTestRunner, with
 * DemandRegisterViewModel as the final test screen. It adds one setting, IntervalTime. This value
 * is copied into the view model each time the view model is built, after the base has attached the
 * shared test parameters. Probe detection uses the meter test provider's customer load
 * reconciliation.
 */
using System;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
{
    /// <summary>
    /// Runs the customer demand register test.
    /// </summary>
    public class CustomerDemandTestRunner
        : MeterTestRunner<DemandRegisterViewModel>
    {
        #region Public Enumeration

        #endregion

        #region Public Delegates

        #endregion

        #region Private Variables

        /// <summary>
        /// Starts as a zero TimeSpan; this class never fills it from the site setup, so it stays
        /// zero unless set through the property.
        /// </summary>
        TimeSpan intervalTime;

        #endregion

        #region Public Events

        #endregion

        #region Protected Properties

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the interval time of the item.
        /// </summary>
        public TimeSpan IntervalTime
        {
            get => intervalTime;
            set => SetProperty(ref intervalTime, value);
        }
        #endregion

        #region Services

        #endregion

        #region Commands

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the CustomerDemandTestRunner class.
        /// </summary>
        public CustomerDemandTestRunner() 
            : this(
                Singleton<ResourceLocator>.Instance,
                Singleton<DummyDialogService>.Instance,
                Singleton<DummyPm3302Client>.Instance)
        { }
        


        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerDemandTestRunner" /> class.
        /// </summary>
        /// <param name="vmLocator">The view model locator.</param>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="meterTestProvider">The meter test provider.</param>
        public CustomerDemandTestRunner(
            IViewModelLocator vmLocator,
            IDialogService dialogService,
            I3302MeterTestProvider meterTestProvider)
            : base(vmLocator, dialogService, meterTestProvider)
        {

        } // end constructor CustomerDemandTestRunner
        #endregion

        #region Public Methods

        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets the test view model.
        /// </summary>
        /// <returns>The result of get test view model.</returns>
        protected override DemandRegisterViewModel GetTestViewModel()
        {
            // The base call builds the view model and sets its TestParameters to this runner
            // before the interval is added.
            var vm = base.GetTestViewModel();

            // TimeSpan is a value type, so the view model receives the value as it is now;
            // changing IntervalTime later does not reach a view model already built.
            vm.IntervalTime = IntervalTime;

            return vm;
        } // end method GetTestViewModel
        protected override Func<IProbeChannelList> GetProbeChannelDetector()
        {
            // Returned as a delegate, not invoked here. It is the same provider method the
            // customer load test runner returns, so both tests run the same probe reconciliation.
            return meterTestProvider.ReconcileCustomerLoadTestProbes;
        }
        #endregion

    } // end class CustomerDemandTestRunner
} // end namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
