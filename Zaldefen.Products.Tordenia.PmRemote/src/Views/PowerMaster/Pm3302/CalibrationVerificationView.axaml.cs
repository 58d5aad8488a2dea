/*
 * Loads the view's markup when constructed, and leaves the test inputs, readings and commands to
 * the bindings on the control's data context.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302;


/// <summary>
///     Represents the calibration and test screen of analyzer
/// </summary>
public partial class CalibrationVerificationView : UserControl
{
    #region Ctors

    /// <summary>
    ///     The default constructor for the view.
    /// </summary>
    public CalibrationVerificationView()
    {
        // Without this load the control stays empty and none of its bindings exist.
        InitializeComponent();
    }
    #endregion

    #region XAML Ctors

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
    #endregion
}
