/*
 * Bindable state for a progress dialog: a title, two status lines, and either an indeterminate
 * flag or a progress value measured against a maximum. SetProgress and SetIndetermate switch
 * between those modes, and Close marks the model closed and raises RequestClose so whoever shows
 * it can dismiss it.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Zaldefen.Mvvm.Services.Dialog
{
    public class ProgressDialogViewModel : ObservableObject, IModal
    {
        public string Title { get => title; set => SetProperty(ref title, value); }
        public string Status1 { get => status1; set => SetProperty(ref status1, value); }
        public string Status2 { get => status2; set => SetProperty(ref status2, value); }
        public bool Nonprogress { get => nonprogress; private set => SetProperty(ref nonprogress, value); }
        public double Progress { get => progress; private set => SetProperty(ref progress, value); }
        public double MaxProgress { get => mprogress; private set => SetProperty(ref mprogress, value); }
        /// <summary>
        /// Fraction form: MaxProgress becomes 1, so 0.25 shows a quarter full, while 25 would run
        /// past the maximum.
        /// </summary>
        public void SetProgress(double percent)
        {
            Progress = percent;
            MaxProgress = 1;
            Nonprogress = false;
        }
        /// <summary>
        /// Step form: 3 of 12 sets Progress to 3 and MaxProgress to 12, giving the same quarter
        /// bar.
        /// </summary>
        public void SetProgress(int currentStep, int totalSteps)
        {
            Progress = currentStep;
            MaxProgress = totalSteps;
            Nonprogress = false;
        }
        /// <summary>
        /// Only raises the flag; Progress and MaxProgress keep their last values.
        /// </summary>
        public void SetIndetermate()
        {
            Nonprogress = true;
        }


        public void Close()
        {
            // Locking on the instance keeps concurrent Close calls from running their flag update
            // and handlers at the same time.
            lock (this)
            {
                IsClosed = true;
                RequestClose?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsClosed { get => isClosed; private set => SetProperty(ref isClosed, value); }

        public event EventHandler? RequestClose;

        private bool isClosed;

        private string title = string.Empty;
        private string status1 = string.Empty;
        private string status2 = string.Empty;
        /// <summary>
        /// A new instance starts indeterminate, with a progress of 0 out of 1.
        /// </summary>
        private bool nonprogress = true;
        private double mprogress = 1;
        private double progress = 0;
    }
}
