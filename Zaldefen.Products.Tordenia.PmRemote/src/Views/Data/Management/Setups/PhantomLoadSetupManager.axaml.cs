/*
 * Loads the setup grid's markup when the view is built; the overload taking a flag can reload it
 * and then fills the grid field by name.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Setups;

public class PhantomLoadSetupManager : UserControl
{
    internal DataGrid dgPls;

    public PhantomLoadSetupManager()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        dgPls = this.FindNameScope()?.Find<DataGrid>("dgPls");
    }
}
