/*
 * Loads the calibration verification screen's markup and adds no logic of its own; every control's
 * data and commands come from bindings resolved against the DataContext that is assigned to it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using Zaldefen.Avalonia;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Lab
{
    /// <summary>
    /// Provides a user control to view the lab auto calibration verification.
    /// </summary>
    public partial class LabAutoCalibrationVerificationView : UserControl
    {
        /// <summary>
        /// Creates a new instance of <see cref="LabAutoCalibrationVerificationView"/>.
        /// </summary>
        public LabAutoCalibrationVerificationView()
        {
            // Builds the control tree from the markup, so it must run before any named control or
            // binding is used.
            InitializeComponent();
        }

        private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
    }
}
