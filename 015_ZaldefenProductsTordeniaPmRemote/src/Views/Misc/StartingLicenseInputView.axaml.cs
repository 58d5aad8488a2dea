/*
 * Code-behind that only loads the markup; key and submit bindings resolve against the assigned
 * DataContext.
 */
using Avalonia.Controls;
using Zaldefen.Mvvm.Regions;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Misc;

public partial class StartingLicenseInputView : UserControl
{
    public StartingLicenseInputView()
    {
        InitializeComponent();
    }
}
