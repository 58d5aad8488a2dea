/*
 * Shows whether each of the sixteen voltage and current probe channels is connected, and lets the
 * user confirm once a scan reports them good. A scan calls the injected rescan function once. It
 * copies each channel status and the IsGood flag from the returned IProbeChannelList into this
 * view model's own properties, which the view binds to. RescanAsync moves that work onto a
 * thread-pool thread, and the IsGood setter sends the confirm-command refresh back to the UI
 * thread. Because the class implements IProbeChannelList itself, confirming hands back this
 * instance with whatever the last scan stored.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using IProbeChannelDefinition = Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.IProbeChannelDefinition;
using IProbeChannelList = Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.IProbeChannelList;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental
{
    /// <summary>
    /// Acts both as the selection dialog and as its result: SelectionViewModel supplies the
    /// Confirm/Cancel handling, and the IProbeChannelList members are the status properties below.
    /// </summary>
    public class ProbeConnectViewModel : SelectionViewModel<IProbeChannelList>, IProbeChannelList
    {
        /// <summary>
        /// Bound to the rescan action; the predicate given in the constructor enables it only while
        /// IsScanning is false.
        /// </summary>
        private readonly IRelayCommand rescanCommand;
        public ICommand RescanCommand => rescanCommand;

        private string serviceName = "<PLACEHOLDER>";
        public string ServiceName
        {
            get { return serviceName; }
            protected set
            {
                SetProperty(ref serviceName, value);
            }
        }

        private string serviceKey = "S000F09";
        public string ServiceKey
        {
            get { return serviceKey; }
            protected set
            {
                SetProperty(ref serviceKey, value);
            }
        }

        /// <summary>
        /// Source of the probe readings; each scan calls it once and reads every channel status and
        /// IsGood from the list it returns.
        /// </summary>
        private readonly Func<IProbeChannelList> rescan;
        /// <summary>
        /// Rescan sets and clears this field directly, with no property-change notification;
        /// CanConfirm, CanCancel and the rescan command's predicate read it through IsScanning.
        /// </summary>
        private bool isScanning;
        public bool IsScanning => isScanning;

        private bool isGood;
        public bool IsGood
        {
            get { return isGood; }
            protected set
            {
                // Whether Confirm is allowed depends on IsGood, so a change re-evaluates the
                // confirm command; the refresh is dispatched to the UI thread because this setter
                // can run on the scan's background thread.
                if (SetProperty(ref isGood, value))
                    Dispatcher.UIThread.SafeInvoke(RefreshConfirmCommand);
            }
        }

        /// <summary>
        /// Every channel status starts at this default until the first scan returns, and Rescan
        /// resets all sixteen back to it before each new scan.
        /// </summary>
        private IProbeChannelDefinition svaStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition SvaStatus
        {
            get { return svaStatus; }
            protected set { SetProperty(ref svaStatus, value); }
        }

        private IProbeChannelDefinition svbStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition SvbStatus
        {
            get { return svbStatus; }
            protected set { SetProperty(ref svbStatus, value); }
        }

        private IProbeChannelDefinition svcStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition SvcStatus
        {
            get { return svcStatus; }
            protected set { SetProperty(ref svcStatus, value); }
        }

        private IProbeChannelDefinition svnStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition SvnStatus
        {
            get { return svnStatus; }
            protected set { SetProperty(ref svnStatus, value); }
        }

        private IProbeChannelDefinition siaStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition SiaStatus
        {
            get { return siaStatus; }
            protected set { SetProperty(ref siaStatus, value); }
        }

        private IProbeChannelDefinition sibStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition SibStatus
        {
            get { return sibStatus; }
            protected set { SetProperty(ref sibStatus, value); }
        }

        private IProbeChannelDefinition sicStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition SicStatus
        {
            get { return sicStatus; }
            protected set { SetProperty(ref sicStatus, value); }
        }

        private IProbeChannelDefinition sinStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition SinStatus
        {
            get { return sinStatus; }
            protected set { SetProperty(ref sinStatus, value); }
        }

        private IProbeChannelDefinition pvaStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition PvaStatus
        {
            get { return pvaStatus; }
            protected set { SetProperty(ref pvaStatus, value); }
        }

        private IProbeChannelDefinition pvbStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition PvbStatus
        {
            get { return pvbStatus; }
            protected set { SetProperty(ref pvbStatus, value); }
        }

        private IProbeChannelDefinition pvcStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition PvcStatus
        {
            get { return pvcStatus; }
            protected set { SetProperty(ref pvcStatus, value); }
        }

        private IProbeChannelDefinition pvnStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition PvnStatus
        {
            get { return pvnStatus; }
            protected set { SetProperty(ref pvnStatus, value); }
        }

        private IProbeChannelDefinition piaStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition PiaStatus
        {
            get { return piaStatus; }
            protected set { SetProperty(ref piaStatus, value); }
        }

        private IProbeChannelDefinition pibStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition PibStatus
        {
            get { return pibStatus; }
            protected set { SetProperty(ref pibStatus, value); }
        }

        private IProbeChannelDefinition picStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition PicStatus
        {
            get { return picStatus; }
            protected set { SetProperty(ref picStatus, value); }
        }

        private IProbeChannelDefinition pinStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
        public IProbeChannelDefinition PinStatus
        {
            get { return pinStatus; }
            protected set { SetProperty(ref pinStatus, value); }
        }

        /// <summary>
        /// Scans at once through the DummyPm3302Client singleton, so the statuses already hold
        /// values when construction ends; this scan runs synchronously on the constructing thread.
        /// </summary>
        public ProbeConnectViewModel() : this(Singleton<DummyPm3302Client>.Instance.ReconcileCustomerLoadTestProbes)
        {
            Rescan();
        }

        public ProbeConnectViewModel(Func<IProbeChannelList> rescan)
        {
            this.rescan = rescan;
            // The command awaits RescanAsync, so the scan itself runs off the thread that invoked
            // the command.
            rescanCommand = new RelayCommand(async () => await RescanAsync(), () => !IsScanning);
        }

        public void LoadSite(ServiceDescription svc)
        {
            // A null svc clears ServiceName and sets ServiceKey to a fixed fallback; a description
            // whose LegacyId is null gets the same fallback key.
            ServiceName = svc?.Name;
            ServiceKey = svc?.LegacyId ?? "S000F00";
        }

        /// <summary>
        /// Confirm needs the base checks to pass, a good result from the last scan and no scan in
        /// progress.
        /// </summary>
        protected override bool CanConfirm()
        {
            if (!base.CanConfirm())
                return false;
            return IsGood && !IsScanning;
        }
        /// <summary>
        /// Cancel is blocked only while a scan runs; IsGood plays no part here.
        /// </summary>
        protected override bool CanCancel()
        {
            if (!base.CanCancel())
                return false;
            return !IsScanning;
        }

        /// <summary>
        /// The view model is itself the IProbeChannelList result, so the caller receives the
        /// statuses stored by the last completed scan.
        /// </summary>
        protected override IProbeChannelList DoConfirm()
        {
            return this;
        }

        public void Rescan()
        {
            // All statuses are reset first so that a reading from an earlier scan never stays on
            // screen while the new one runs.
            isScanning = true;
            Dispatcher.UIThread.SafeInvoke(RefreshScanCommands);
            SvaStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            SvbStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            SvcStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            SvnStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            SiaStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            SibStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            SicStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            SinStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            PvaStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            PvbStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            PvcStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            PvnStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            PiaStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            PibStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            PicStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            PinStatus = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
            IsGood = false;
            try
            {
                // If rescan or a read from its response throws, the exception is swallowed:
                // statuses copied so far keep their new values, the rest stay at the default, and
                // IsGood stays false.
                var rsp = rescan();
                SvaStatus = rsp.SvaStatus;
                SvbStatus = rsp.SvbStatus;
                SvcStatus = rsp.SvcStatus;
                SvnStatus = rsp.SvnStatus;
                SiaStatus = rsp.SiaStatus;
                SibStatus = rsp.SibStatus;
                SicStatus = rsp.SicStatus;
                SinStatus = rsp.SinStatus;
                PvaStatus = rsp.PvaStatus;
                PvbStatus = rsp.PvbStatus;
                PvcStatus = rsp.PvcStatus;
                PvnStatus = rsp.PvnStatus;
                PiaStatus = rsp.PiaStatus;
                PibStatus = rsp.PibStatus;
                PicStatus = rsp.PicStatus;
                PinStatus = rsp.PinStatus;
                // IsGood is set last, so the confirm command is refreshed only after every channel
                // status has been copied.
                IsGood = rsp.IsGood;
            }
            catch
            { }

            // Reached on both success and failure, so a failed scan never leaves the view model in
            // the scanning state.
            isScanning = false;
            Dispatcher.UIThread.SafeInvoke(RefreshScanCommands);
        }

        private void RefreshScanCommands()
        {
            rescanCommand.NotifyCanExecuteChanged();
            RefreshConfirmCommand();
            RefreshCancelCommand();
        }

        /// <summary>
        /// Runs the same Rescan on a thread-pool thread; the property changes it makes are raised
        /// from that thread.
        /// </summary>
        public async Task RescanAsync()
        {
            isScanning = true;
            RefreshScanCommands();
            await Task.Run(Rescan);
        }
    }
}
