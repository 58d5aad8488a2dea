/*
 * Keeps a console's scroll viewer pinned to its end as content grows, while the AutoScroll styled
 * property (true by default) is set.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views;

public class SerialConsoleView: UserControl
{
    public bool AutoScroll
    {
        get => GetValue(AutoScrollProperty);
        set => SetValue(AutoScrollProperty, value);
    }

    public static readonly StyledProperty<bool> AutoScrollProperty = AvaloniaProperty.Register<SerialConsoleView, bool>(nameof(AutoScroll),true);
    
    public SerialConsoleView()
    {
        InitializeComponent();
    }
#pragma warning disable AVLN3000
    private void InitializeComponent()
#pragma warning restore AVLN3000
    {
        AvaloniaXamlLoader.Load(this);
    }
    internal Avalonia.Controls.ScrollViewer scr_ConsoleView;

    private void ScrollChanged(object obj, Avalonia.Controls.ScrollChangedEventArgs e)
    {
       
        // Only a vertical extent change counts, so scrolling by the user alone never forces a jump
        // to the end.
        if (e.ExtentDelta.Y!=0 && AutoScroll)
        {
            this.FindControl<Avalonia.Controls.ScrollViewer>("scr_ConsoleView")?.ScrollToEnd();
        }
    }

    /// <summary>
    /// Fills the field from the name scope; it stays null without a scope or match.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        this.scr_ConsoleView = this.FindNameScope()?.Find<Avalonia.Controls.ScrollViewer>("scr_ConsoleView");
    }
}
