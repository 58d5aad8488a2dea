/*
 * The constructor builds the control's visual tree by loading its paired XAML through
 * AvaloniaXamlLoader.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Tordenia.Data;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports;

public class CustomerLoadMeterTestView : UserControl
{
    public CustomerLoadMeterTestView()
    {
        InitializeComponent();
    }
    
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// Passing false skips loading; the constructor's argument-free call binds to the private
    /// overload instead.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if(loadXaml) 
            AvaloniaXamlLoader.Load(this);
    }
}
