/*
 * Code-behind whose constructor loads the control's XAML layout, a grid of labelled, data-bound
 * meter fields.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets
{
  public partial class MeterInfoWidget : UserControl
  {
    public MeterInfoWidget()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      AvaloniaXamlLoader.Load(this);
    }
  }
}
