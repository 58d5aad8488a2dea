/*
 * Runs a dialog that activates a typed licence key and lists the keys already active, each with
 * its own deactivate command. Activation and deactivation both call PrmLicenseService while an
 * indeterminate progress indicator is shown. Each then shows a message box with the service's
 * message or the exception text. KeyInfos is rebuilt from Provider.GetCodes() at construction,
 * after a successful activation, and after any deactivation that does not throw. Each
 * LicenseKeyInfoViewModel gets a delegate back into DeactivateLicense, and that delegate is the
 * only link between the two types.
 */
using CommunityToolkit.Mvvm.Input;
using Tordenia.Comm.Http;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.License;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Misc
{
    public class LicenseKeyActivationViewModel : DefaultDialogViewModel
    {
        public IDialogService dialogService;
        public ICommand ActivateLicenseCommand { get; }
        public ICommand CancelCommand { get; set; }
        public ILicenseProvider Provider { get; set; }
        private MainViewModel MainVM { get; set; }
        private string m_licenseKey = "";
        public string LicenseKey
        {
            get => m_licenseKey;
            set => SetProperty(ref m_licenseKey, value);
        }

        /// <summary>
        /// Creates only the commands; the dialog service, provider and main view model are set by
        /// the other constructor.
        /// </summary>
        public LicenseKeyActivationViewModel()
        {
            ActivateLicenseCommand = new AsyncRelayCommand(ActivateLicense);
            CancelCommand = new RelayCommand(Cancel);
        }

        public LicenseKeyActivationViewModel(IDialogService srvc, MainViewModel mainVM)
        {
            // Provider must be assigned before LoadActiveLicenseKeys below, because that method
            // reads Provider.GetCodes().
            Provider = ResourceLocator.StaticResolve<ILicenseProvider>();
            MainVM = mainVM;
            dialogService = srvc;
            ActivateLicenseCommand = new AsyncRelayCommand(ActivateLicense);
            CancelCommand = new RelayCommand(Cancel);

            LoadActiveLicenseKeys();
        }

        public async Task ActivateLicense()
        {
            string message = "Successful...";
            try
            {
                // The indicator is disposed when this block ends, so the result message below is
                // shown only after the spinner is gone.
                using (var progress = dialogService.ShowIndeterminateProgress("Activating License..."))
                {
                    TordeniaLicenseResponse licResponse = await PrmLicenseService.ActivateLicense(LicenseKey);
                    if (licResponse.RequestSuccess == false)
                    {
                        message = licResponse.Message;
                    }
                    else
                    {
                        message = licResponse.Message;
                        // The list is refreshed only when the service reports success, so a
                        // rejected key leaves the displayed keys unchanged.
                        LoadActiveLicenseKeys();
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches failures from both the service call and the list reload, and
                // reports them in the same message box instead of passing them to the command.
                message = ex.Message;
            }

            await dialogService.ShowMessage(message, "Activation Status");
        }


        public ObservableCollection<LicenseKeyInfoViewModel> KeyInfos { get; set; } = new ObservableCollection<LicenseKeyInfoViewModel>();
        private void LoadActiveLicenseKeys()
        {
            // Clearing first means each reload replaces the rows instead of appending duplicates.
            KeyInfos.Clear();
            foreach (LicenseKeyCodePair codePair in Provider.GetCodes())
            {
                // The callback starts DeactivateLicense with Task.Run and discards the task, so
                // the row's command returns at once. The deactivation, the reload and the message
                // then run on a thread-pool thread.
                KeyInfos.Add(new LicenseKeyInfoViewModel(codePair, (lic) => Task.Run(async () => await DeactivateLicense(lic))));
            }
        }

        /// <summary>
        /// No response is checked here; the success text is shown unless the service call throws.
        /// </summary>
        public async Task DeactivateLicense(string toDeactivate)
        {
            string message = "Deactivation was successful...";
            try
            {
                using (var progress = dialogService.ShowIndeterminateProgress("Activating License..."))
                {
                    await PrmLicenseService.DeactivateLicense(toDeactivate);
                    LoadActiveLicenseKeys();
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            await dialogService.ShowMessage(message, "Deactivation Status");
        }

        /// <summary>
        /// Closes the dialog without calling the licence service.
        /// </summary>
        public void Cancel()
        {
            Close();
        }
    }


    /// <summary>
    /// One row of the active-key list, showing the key and its type as text.
    /// </summary>
    public class LicenseKeyInfoViewModel : ViewModelBase
    {
        public LicenseKeyCodePair Pair { get; set; }
        public ICommand DeactivateCommand { get; set; }

        private string m_licenseType = "";
        private string m_licenseKey = "";

        /// <summary>
        /// Placeholder values for a designer; DeactivateCommand stays null.
        /// </summary>
        public LicenseKeyInfoViewModel() 
        {
            LicenseKey = "AAAAAA-AAAAAA";
            LicenseType = "TEST";
        }

        public LicenseKeyInfoViewModel(LicenseKeyCodePair pair, Action<string> deactivateCallBack) 
        {
            Pair = pair;
            LicenseKey = Pair.LicenseKey;
            LicenseType = Pair.LicenseType.ToString();
            // LicenseKey is read when the command runs, not when the row is built, so a later
            // change to the property is what gets deactivated.
            DeactivateCommand = new RelayCommand(() => deactivateCallBack(LicenseKey));
        }

        public string LicenseKey 
        {
            get => m_licenseKey;
            set => SetProperty(ref m_licenseKey, value);
        }
        public string LicenseType 
        {
            get => m_licenseType;
            set => SetProperty(ref m_licenseType, value);
        }
    }
}
