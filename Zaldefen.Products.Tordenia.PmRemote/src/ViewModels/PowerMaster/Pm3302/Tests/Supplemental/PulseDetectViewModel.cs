/*
 * Base for a sequence step that waits for a meter pulse. The Pulsing flag drives a short
 * beep-and-flash for each pulse. PulseDetected, together with the signal and error flags, decides
 * whether the sequence may move forward, and the skip command lets the user mark a pulse as seen
 * and go on.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Sites.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental
{
    public abstract class PulseDetectViewModel : SequenceableViewModel
    {        
        private readonly RelayCommand skipPulseDetectCommand;
        public ICommand SkipPulseDetectCommand => skipPulseDetectCommand; 
        public bool ContinueableError { get; set; }

        private bool hasError;
        public bool HasError
        {
            get => hasError;
            protected set
            {
                // Both forward navigation and the skip command read this flag.
                if (SetProperty(ref hasError, value))
                {
                    Dispatcher.UIThread.SafeInvoke(RefreshNavigationAbility);
                    RefreshSkipPulseCommand();
                }
            }
        }

        private bool validSignal;
        public bool ValidSignal
        {
            get => validSignal;
            protected set
            {
                if (SetProperty(ref validSignal, value))
                {
                    Dispatcher.UIThread.SafeInvoke(RefreshNavigationAbility);
                    RefreshSkipPulseCommand();
                }
            }
        }

        private bool pulseDetected;
        public bool PulseDetected
        {
            get { return pulseDetected; }
            protected set
            {
                // Navigation depends on PulseDetected, so a change refreshes the navigation
                // ability on the UI thread.
                if (SetProperty(ref pulseDetected, value))
                    Dispatcher.UIThread.SafeInvoke(RefreshNavigationAbility);
            }
        }

        private bool pulsing;
        public bool Pulsing
        {
            get { return pulsing; }
            protected set
            {
                // Only a change from false to true starts the background task; setting true again
                // while already true does nothing, so at most one half-second indication runs at a
                // time.
                if (SetProperty(ref pulsing, value))
                {
                    if (value)
                    {
                        Task.Run(() =>
                        {
                            // The beep plays only when audio feedback is on in the app settings;
                            // the 500 ms wait and the reset to false happen either way.
                            if (Zaldefen.Products.Tordenia.PmRemote.Properties.Settings.Default.AudioFeedbackEnabled)
                                ResourceLocator.SoundManager.PlaySound(SoundType.Pulse_Beep);
                            Thread.Sleep(500);
                            Pulsing = false;
                        });
                    }
                }
            }
        }

        private string error = string.Empty;
        public string StatusMessage
        {
            get => error;
            protected set => SetProperty(ref error, value);
        }

        public PulseDetectViewModel()
        {
            skipPulseDetectCommand = new RelayCommand(SkipPulseDetect, CanSkipPulsDetect);
        }

        protected override bool CanNavigateForward()
        {
            // && binds tighter than ||, so ContinueableError alone allows forward navigation,
            // bypassing the base check and every flag; for example, PulseDetected false with
            // ContinueableError true still returns true.
            return base.CanNavigateForward() && PulseDetected && ValidSignal && !HasError || ContinueableError;
        }

        /// <summary>
        /// Re-queries the skip command on the UI thread after a flag it reads has changed.
        /// </summary>
        protected void RefreshSkipPulseCommand()
        {
            Dispatcher.UIThread.SafeInvoke(skipPulseDetectCommand.NotifyCanExecuteChanged);
        }

        protected virtual bool CanSkipPulsDetect()
        {
            // Same test as forward navigation but without PulseDetected, so the user can skip
            // before any pulse has been seen.
            return base.CanNavigateForward() && ValidSignal && !HasError;
        }

        public virtual void SkipPulseDetect()
        {
            // Marking the pulse as detected first makes CanNavigateForward pass before the forward
            // request is made.
            PulseDetected = true;
            RequestNavigateForward();
        }
    }
}
