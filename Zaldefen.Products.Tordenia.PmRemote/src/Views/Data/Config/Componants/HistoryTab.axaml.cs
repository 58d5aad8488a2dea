/*
 * Card control for one merge-history entry that exposes ServerName as a styled property; the
 * constructor that takes a MergeHistoryData record copies its server name in before the markup is
 * loaded.
 */
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia;
using ObveDex.Data.EfCore.Merge;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Config.Componants;

public partial class HistoryTabView : UserControl
{

    /// <summary>
    /// A styled property, so ServerName can take bindings and style setters like other Avalonia
    /// properties.
    /// </summary>
    public static readonly StyledProperty<string> ServerNameProperty = AvaloniaProperty.Register<HistoryTabView, string>(nameof(ServerName));
    public string ServerName
    {
        get => GetValue(ServerNameProperty);
        set => SetValue(ServerNameProperty, value);
    }
    public HistoryTabView()
    {
        AvaloniaXamlLoader.Load(this);
        this.InitializeComponent();
    }

    public HistoryTabView(MergeHistoryData data)
    {
		ServerName = data.ServerName;
        InitializeComponent();
    }
	private void InitializeComponent()
	{
        AvaloniaXamlLoader.Load(this);
    }
}
