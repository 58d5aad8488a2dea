/*
 * Drives the selected load box from a page. The constructor loads the available load boxes, wires
 * the selection events, and fills meter forms with their service types from the database. Picking
 * a meter form refills the service-type list, and picking a load box updates the feedback and
 * ZIF-socket flags. Start, Set and Stop each show a progress indicator, run the hardware call on a
 * worker task, and report any exception in a message box instead of throwing. ControlVM holds the
 * phase settings the drive calls use. Disposal stops the waveform generator if it is still on,
 * then disposes the device service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.EntityFrameworkCore;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Hardware;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.EfCore;
using ObveDex.Hardware;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.LoadBox
{
    public class LoadboxDeviceControlViewModel : NavigableViewModel
    {
        public ICommand StartDriveCommand { get; set; }
        public ICommand SetDriveCommand { get; set; }
        public ICommand StopDriveCommand { get; set; }

        /// <summary>
        /// Starts as true and follows the selected load box once OnLoadboxChange runs.
        /// </summary>
        public bool Loadbox_HasFeedback
        {
            get => lbHasFeedback;
            set => SetProperty(ref lbHasFeedback, value);
        }
        public bool Loadbox_HasZifSocket
        {
            get => lbHasZifSocket;
            set => SetProperty(ref lbHasZifSocket, value);
        }

        IDialogService DialogService { get; set; }
        TordeniaDbContext DbCtx { get; set; }
        LoadboxDeviceService LoadboxService { get; set; }

     
        public ItemSelectViewModel<ILoadBox> LoadBoxSelectionVM { get; set; }
        public ItemSelectViewModel<ServiceType> ServiceTypeSelectionVM { get; set; } = new ItemSelectViewModel<ServiceType>();
        public ItemSelectViewModel<MeterForm> MeterFormSelectionVM { get; set; } = new ItemSelectViewModel<MeterForm>();
        public ThreePhaseControlViewModel ControlVM { get; set; } = new ThreePhaseControlViewModel();

        bool lbHasFeedback = true;
        bool lbHasZifSocket = true;

        public LoadboxDeviceControlViewModel() { }

        public LoadboxDeviceControlViewModel(TordeniaDbContext dbCtx)
        {
            DbCtx = dbCtx;
            LoadboxService = new LoadboxDeviceService();
            LoadboxService.InitializeLoadBoxes();
            LoadBoxSelectionVM = new ItemSelectViewModel<ILoadBox>(LoadboxService.AvailableLoadBoxes);
            // The handlers are subscribed before the first load box is selected and before Init,
            // so any event those calls raise reaches them.
            MeterFormSelectionVM.SelectionChanged += OnMeterChange;
            LoadBoxSelectionVM.SelectionChanged += OnLoadboxChange;
            LoadBoxSelectionVM.Selection = LoadBoxSelectionVM.First();
            // Include loads each form's ServiceTypes with it; OnMeterChange returns early when
            // that collection is null.
            MeterFormSelectionVM.Init(DbCtx.MeterForms.Include(c => c.ServiceTypes));
            StartDriveCommand = new AsyncRelayCommand(StartDrive);
            SetDriveCommand = new AsyncRelayCommand(SetDrive);
            StopDriveCommand = new AsyncRelayCommand(StopDrive);
        }

        /// <summary>
        /// Only this constructor sets DialogService, which all three drive commands use for
        /// progress and error messages.
        /// </summary>
        public LoadboxDeviceControlViewModel(IDialogService dialogService, TordeniaDbContext dbCtx) : this(dbCtx) 
        {
            DialogService = dialogService;
        }

        public void OnMeterChange(object sender, MeterForm e)
        {
            // A null form, or one without loaded service types, leaves the current service-type
            // list as it is.
            if (e == null || e.ServiceTypes == null)
            { return; }
            ServiceTypeSelectionVM.Init(e.ServiceTypes);
        }

        public void OnLoadboxChange(object sender, ILoadBox e)
        {
            Loadbox_HasFeedback = e.HasFeedback;
            Loadbox_HasZifSocket = e.HasZifSocket;
        }

        public async Task StartDrive() 
        {
            // The progress text is built from the current selection before the worker starts. The
            // indicator stays open until the awaited task, including any error message, has
            // finished.
            using (var progress = DialogService.ShowIndeterminateProgress("Loadbox Action",$"Starting {LoadBoxSelectionVM.Selection.Name}..."))
            {
                // Task.Run moves the synchronous hardware call off the calling thread.
                await Task.Run(async () =>
                {
                    try
                    {
                        // The meter form is passed by its Id as text, so Id 12 is sent as "12",
                        // together with the service type's AnsiName.
                        ControlVM.StartDrive(LoadBoxSelectionVM.Selection, 
                            MeterFormSelectionVM.Selection.Id.ToString(), 
                            ServiceTypeSelectionVM.Selection.AnsiName);
                    }
                    catch (Exception e)
                    {
                        await DialogService.ShowMessage("Error: " + e.Message, "Loadbox Error");
                    }
                });
            }
           }

        /// <summary>
        /// Stops the waveform generator only when its status is WfgOn, and does so whatever the
        /// value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (LoadBoxSelectionVM.Selection.Status == LoadboxStatus.On)
            { LoadBoxSelectionVM.Selection.StopWFG(); }
            LoadboxService.Dispose();
            base.Dispose(disposing);
        }

        public async Task StopDrive() 
        {
            using (var progress = DialogService.ShowIndeterminateProgress("Loadbox Action", $"Stopping {LoadBoxSelectionVM.Selection.Name}..."))
            {
                await Task.Run(async () =>
                {
                    try
                    {
                        // Stop goes straight to the load box and does not pass through ControlVM.
                        LoadBoxSelectionVM.Selection.StopWFG();
                    }
                    catch (Exception e)
                    {
                        await DialogService.ShowMessage("Error: " + e.Message, "Loadbox Error");
                    }
                });
            }
        }

        
        public async Task SetDrive() 
        {
            using (var progress = DialogService.ShowIndeterminateProgress("Loadbox Action", $"Setting {LoadBoxSelectionVM.Selection.Name}..."))
            {
                await Task.Run(async () =>
                {
                    try
                    {
                        // Only the load box is passed; the drive values come from the state
                        // already held in ControlVM.
                        ControlVM.SetDrive(LoadBoxSelectionVM.Selection);
                    }
                    catch(Exception e)
                    {
                        await DialogService.ShowMessage("Error: " + e.Message, "Loadbox Error");
                    }
                });
            }
        }

    }
}
