/*
 * Code-behind for a hotkey bar whose markup places Cancel, Reset and Continue buttons in a uniform
 * grid. Empty borders fill the gaps between them, and the buttons are bound by reflection to
 * CancelCommand, ResetCommand and ConfirmCommand on the data context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

/// <summary>
/// Interaction logic for IntegratedSiteTestSetupView_Hotkey.xaml
/// </summary>
public partial class IntegratedSiteTestSetupView_Hotkey : UserControl
{
    #region Ctor

    /// <summary>
    /// Initializes a new instance of <see cref="IntegratedSiteTestSetupView_Hotkey"/>.
    /// </summary>
    public IntegratedSiteTestSetupView_Hotkey()
    {
        // The command bindings resolve only once a data context exposing those command names is
        // set.
        InitializeComponent();
    }

    #endregion

    /// <summary>
    /// Initializes the control.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
