/*
 * Wraps one admin client connection in a view model made of five sub-view-models that all share
 * that client. InitializeDataAsync loads their starting data one step at a time. A one-shot timer
 * polls battery and status and re-arms itself after each tick. When the client reports it has
 * closed, the view model asks its host to release focus. Dispose stops the timer and disposes the
 * client and two of the sub-view-models.
 */
using Tordenia.Products.LoadBox;
using System;
using System.Threading;
using System.Threading.Tasks;
using ObveDex.Products.LoadBox.Apps.Configurator.Properties;
using Zaldefen.Mvvm.ViewModel;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels
{
    public class LoadBoxViewModel : FocusableViewModel
    {
        //
        // Members
        //

        private readonly ILoadBoxAdminClient client = null;
        private readonly Timer updatePollTimer = null;


        //
        // Properties
        //

        public PowerManagementViewModel PowerManagement { get; }
        public DeviceInfoViewModel DeviceInfo { get; }
        public VcControlViewModel VcControl { get; }
        public WfgCalibrationViewModel WfgCalibration { get; }
        public FpgaManagementViewModel FirmwareManagement { get; }

        private bool limitedMode = true;
        public bool LimitedMode
        {
            get => limitedMode;
            set => SetProperty(ref limitedMode, value);
        }


        //
        // Constructors
        //

        public LoadBoxViewModel(ILoadBoxAdminClient client)
        {
            this.client = client;
            client.IsOpenChanged += Client_IsOpenChanged;

            PowerManagement = new PowerManagementViewModel(client);
            DeviceInfo = new DeviceInfoViewModel(client);
            WfgCalibration = new WfgCalibrationViewModel(client);
            FirmwareManagement = new FpgaManagementViewModel(client);
            VcControl = new VcControlViewModel(client);

            // The period is InfiniteTimeSpan, so the timer fires once after WfgPollRate.
            // UpdateVcmuxState re-arms it in its finally block, so ticks never overlap and each
            // one starts at least WfgPollRate after the previous one ended.
            updatePollTimer = new Timer(UpdateVcmuxState, null,
                Settings.Default.WfgPollRate, Timeout.InfiniteTimeSpan);
        }


        //
        // Methods
        //

        public async Task InitializeDataAsync()
        {
            // Reset the device state
            await DeviceInfo.ResetAsync();
            // Each step is awaited before the next one starts, so an exception in one step skips
            // all the steps after it.
            await FirmwareManagement.RefreshFpgaInformationAsync();
            await WfgCalibration.ResetAsync();
            await VcControl.GetCapabilitiesAsync();
        }

        /// <summary>
        /// The bool is the new open state. Only a change to closed raises the release. Reopening
        /// does nothing here.
        /// </summary>
        private void Client_IsOpenChanged(object sender, bool e)
        {
            if (!e)
            {
                this.NotifyReleaseFocus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The timer goes first so no further poll is scheduled against the client disposed
                // below. If a tick is running, its Change call on the disposed timer throws, and
                // the catch there swallows it, which ends polling.
                updatePollTimer.Dispose();

                client.Dispose();
                DeviceInfo.Dispose();
                VcControl.Dispose();
            }
        }

        private void UpdateVcmuxState(object e)
        {
            try
            {
                // Each update has its own try, so a failed battery read still lets VcControl
                // update. The exceptions are discarded.
                try
                {
                    PowerManagement.UpdateBatteryStatus();
                }
                catch { }
                try
                {
                    VcControl.UpdateStatus();
                }
                catch { }
            }
            finally
            {
                // Re-arming in finally keeps polling going whether or not the updates above threw.
                try
                {
                    updatePollTimer.Change(Settings.Default.WfgPollRate, Timeout.InfiniteTimeSpan);
                }
                catch { }
            }
        }
    }
}
