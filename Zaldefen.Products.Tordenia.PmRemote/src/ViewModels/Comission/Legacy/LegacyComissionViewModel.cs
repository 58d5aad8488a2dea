/*
 * Runs a firmware deployment of a chosen .bin file to a legacy analyzer over a serial port, using
 * the port, baud rate and read limit kept in application settings. One command both starts and
 * stops a run, toggled by IsRunning, while the button text and Status show the current stage. A
 * run starts by constructing a LegacyComissionFacade with callbacks for status, completion and a
 * wrong-baud event; every path that ends a run goes through StopComission, which disposes that
 * facade. The chosen file path and baud rate persist in settings between sessions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Tordenia.LegacyCommission;
using Zaldefen.Avalonia.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Comission.Legacy
{
    public class LegacyComissionViewModel : NavigableViewModel
    {
        #region Properties
        public const string BSP_FILE_EXTENSION = "bin";

        /// <summary>
        /// Options are loaded from LegacyComissionFacade.BaudRates in the constructor; the selected
        /// value is passed to the facade at start.
        /// </summary>
        public ItemSelectViewModel<int> BaudRates { get; } = new ItemSelectViewModel<int>();

        public ICommand StartCommand { get; }
        public ICommand GetFileCommand { get; }

        bool _isRunning;
        public bool IsRunning
        {
            get => _isRunning;
            set => SetProperty(ref _isRunning, value);
        }

        ISoundManager SoundManager { get; }

        public FileInfo Bin_File { get; set; }

        string _filePath = "";
        public string FilePath
        {
            get => _filePath;
            set => SetProperty(ref _filePath, value);
        }

        /// <summary>
        /// Switches between the deploy and stop labels as a run starts and ends.
        /// </summary>
        string _deployButtonText = Strings.Btn_Deploy;

        public string DeployButtonText
        {
            get => _deployButtonText;
            set => SetProperty(ref _deployButtonText, value);
        }

        IDialogService dialogService;

        /// <summary>
        /// Only one facade lives at a time; a new run disposes the old one before creating another.
        /// </summary>
        LegacyComissionFacade Facade { get; set; }

        string _status = Strings.commision_stepOne;
        #endregion

        public LegacyComissionViewModel() : this(ResourceLocator.StaticResolve<IDialogService>())
        {

        }

        public LegacyComissionViewModel(IDialogService dService)
        {
            SoundManager = ResourceLocator.SoundManager;
            BaudRates.AddRange(LegacyComissionFacade.BaudRates);
            // FirstOrDefault on ints yields 0 when the saved rate is not among the options,
            // leaving 0 as the selection.
            BaudRates.Selection = BaudRates.FirstOrDefault(c => c == Settings.Default.Comissioning_Baud);
            dialogService = dService;
            this.StartCommand = new AsyncRelayCommand(RunComission);
            this.GetFileCommand = new AsyncRelayCommand(GetFile);
            // Restores the last chosen file so a user can deploy again without browsing.
            if (!string.IsNullOrEmpty(Settings.Default.Comissioning_LastBSPFile))
            {
                FilePath = Settings.Default.Comissioning_LastBSPFile;
                Bin_File = new FileInfo(Settings.Default.Comissioning_LastBSPFile);
            }
        }

        /// <summary>
        /// Shows a temporary dialog while the picker is open, then stores the chosen path both on
        /// this view model and in settings.
        /// </summary>
        public async Task GetFile()
        {
            using (dialogService.ShowTemporaryDialog(Strings.comission_selectingFile, Strings.comission_selectingFileTitle))
            {
                string tmpFilePath = await FileSelectionService.OpenFilePath(new List<string>() { BSP_FILE_EXTENSION }, Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                Bin_File = new FileInfo(tmpFilePath);
                FilePath = Bin_File.FullName;
                Settings.Default.Comissioning_LastBSPFile = FilePath;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Runs the BSP comission.
        /// </summary>
        private async Task RunComission()
        {
            // The same command serves as stop, so a second press during a run ends it.
            if (IsRunning)
            {
                StopComission();
                return;
            }
            IsRunning = true;
            DeployButtonText = Strings.Btn_Stop;
            if (Facade is not null)
            {
                Facade.Dispose();
                Facade = null;
            }
            // Prompts for a file only when none is set or the saved file no longer exists on disk.
            if(Bin_File is null || !Bin_File.Exists)
            {
                await GetFile();
            }
            Status = Strings.commision_stepTwo;
            // Constructing the facade is the whole start step here; results come back through
            // OnFinishedCallback and OnStatusChangeCallback.
            Facade = new LegacyComissionFacade(Settings.Default.Comissioning_COM, BaudRates.Selection, Bin_File, OnFinishedCallback, OnStatusChangeCallback, Settings.Default.Comissioning_ReadLimit,
                Settings.Default.Comissioning_BootmePort, Settings.Default.Comissioning_CmdPort, Settings.Default.Comissioning_DataPort);
            // The handler is attached after construction, so it catches only events the facade
            // raises from this point on.
            Facade.OnWrongBaudDetected += WrongBaudDetected;
        }

        /// <summary>
        /// Switches the selection to the first rate that differs from the current one and tells the
        /// user to restart the analyzer; with two rates this toggles between them.
        /// </summary>
        private void WrongBaudDetected()
        {
            Task.Run(async () =>
             {
                 using (var tmpMenu = dialogService.ShowMessage($"Wrong Baud Detected... Please Restart your analyzer and try baud rate: {BaudRates.First(c => c != BaudRates.Selection)}", "Deployment Status"))
                 {
                    ThreadingUtils.SafeInvoke(() => { BaudRates.Selection = BaudRates.First(c => c != BaudRates.Selection); });
                    await tmpMenu;
                 }

             });

            // Runs right away, without waiting for the user to close the message.
            StopComission();
        }

        private void StopComission()
        {
            Status = Strings.commision_stepOne;
            DeployButtonText = Strings.Btn_Deploy;
            Facade?.Dispose();
            IsRunning = false;
        }

        /// <summary>
        /// succeeded is the facade's success flag and picks both the sound and the message text.
        /// </summary>
        private void OnFinishedCallback(bool succeeded)
        {
            
            SoundManager.PlaySound(succeeded ? SoundType.Test_Complete : SoundType.Error);

            // The message is awaited on a background task so the stop below is not held up by the
            // dialog.
            Task.Run(async () =>
            {
                string message = succeeded ? "Deployment was succesful!" : "Deployment was unsuccesful!";
                using (var messageDialog = dialogService.ShowMessage(message, "Deployment Status")) {
                    await messageDialog;
                }
            });
            StopComission();
        }

        /// <summary>
        /// Disposes any facade still running when the view is cleaned up.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (Facade is not null)
            {
                Facade.Dispose();
                Facade = null;
            }
        }

        private void OnStatusChangeCallback(object e)
        {
            // Status is bound to the view, so the assignment goes through
            // ThreadingUtils.SafeInvoke rather than being set directly.
            ThreadingUtils.SafeInvoke(() => { Status = e.ToString(); });
        }

        public string Status { get => _status; set => SetProperty(ref _status, value); }
    }
}
