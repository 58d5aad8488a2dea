/*
 * Runs a dialog that activates one licence key through PrmLicenseService and closes itself only
 * after the service reports success. The progress indicator covers just the service call. The
 * service message or exception text is then shown, and Close runs only after that message call has
 * been awaited.
 */
using CommunityToolkit.Mvvm.Input;
using Tordenia.Comm.Http;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services.License;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Misc
{
    public class StartingLicenseInputViewModel : DefaultDialogViewModel
    {
        public IDialogService dialogService;
        public ILicenseProvider Provider { get; set; }
        public ICommand ActivateLicenseCommand { get; }

        private string m_licenseKey = "";
        public string LicenseKey
        {
            get => m_licenseKey;
            set => SetProperty(ref m_licenseKey, value);
        }

        public StartingLicenseInputViewModel()
        {
            ActivateLicenseCommand = new AsyncRelayCommand(ActivateLicense);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the command is created before the services
        /// are stored.
        /// </summary>
        public StartingLicenseInputViewModel(IDialogService _dialogService, ILicenseProvider licProvider) : this()
        {
            dialogService = _dialogService;
            Provider = licProvider;
        }

        public async Task ActivateLicense()
        {
            string message = "Successful...";
            // This is set only on a successful response; a rejected key or an exception leaves it
            // false, so the dialog stays open for another try.
            bool wasSuccessful = false;
            try
            {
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
                        wasSuccessful = true;
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            await dialogService.ShowMessage(message, "Activation Status");
            // The close comes after the awaited message, so the user sees the outcome before the
            // dialog goes away.
            if (wasSuccessful)
                Close();
        }
    }
}
