/*
 * Code-behind for the integrated site test setup view, which loads its markup when the control is
 * built.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

public class IntegratedSiteTestSetupView : UserControl
{
    public IntegratedSiteTestSetupView()
    {
        // Binds to the parameterless overload, which always loads the markup.
        this.InitializeComponent();
    }

    private void InitializeComponent() {
        global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// Fill out the view.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
