/*
 * Hosts whichever test step is in focus. A NavNodeView's Child is bound by reflection to the data
 * context's Focus, and its Content is set to the text ERR.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

/// <summary>
/// Interaction logic for IntegratedSiteTestView.xaml
/// </summary>
public partial class IntegratedSiteTestView : UserControl
{
    #region Ctor

    /// <summary>
    /// Initializes a new instance of <see cref="IntegratedSiteTestView"/>.
    /// </summary>
    public IntegratedSiteTestView()
    {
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
